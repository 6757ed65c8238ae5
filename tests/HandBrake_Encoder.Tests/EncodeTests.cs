using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HandBrake_Encoder.Tests
{
    public class EncodeTests : FormTestBase
    {
        private const string Complete = "Conversion operation is complete";

        private TextBox Results
        {
            get { return Get<TextBox>("convertionResultsTextBox"); }
        }

        /// <summary>
        /// The times of a file's key frames: each joined clip starts with one.
        /// </summary>
        private static double[] KeyFrameTimes(string file)
        {
            return Run("ffprobe", "-v error -select_streams v -skip_frame nokey -show_entries frame=pts_time -of csv=p=0 \"" + file + "\"")
                .Split(new[] { '\n', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).Where(t => t.Length > 0)
                .Select(t => Math.Round(double.Parse(t, CultureInfo.InvariantCulture))).ToArray();
        }

        [Fact]
        public void EncodesEachFileToTheOutputFolderAndMergesThemInListOrder()
        {
            MakeClip("in/a.avi", 1);
            MakeClip("in/b.avi", 3);
            var output = Directory.CreateDirectory(Path.Combine(Work, "out")).FullName;
            Prepare("-f mp4 -e x264 -q 30", output);
            var list = Get<ListBox>("folderFileListBox");
            list.SelectedIndex = list.Items.IndexOf(Path.Combine(Work, "in", "b.avi"));
            Get<Button>("fileUpButton").PerformClick();

            Get<Button>("encodeButton").PerformClick();
            Assert.Equal("Cancel Batch Operation", Get<Button>("encodeButton").Text);
            Assert.Equal(Color.Red, Get<Button>("encodeButton").BackColor);
            Assert.Equal("conversionOutputTabPage", Get<TabControl>("handbrakeTabControl").SelectedTab.Name);
            Pump(() => Results.Text.Contains(Complete));

            Assert.True(File.Exists(Path.Combine(output, "a.mp4")));
            Assert.True(File.Exists(Path.Combine(output, "b.mp4")));
            Assert.Equal(new double[] { 0, 3 }, KeyFrameTimes(Path.Combine(output, "MergedOutput.mp4")));
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);
            Assert.Equal(Color.LightGreen, Get<Button>("encodeButton").BackColor);
        }

        [Fact]
        public void WithTheSourceLocationEachOutputGoesBesideItsSourceWithTheFormatsExtension()
        {
            var clip = MakeClip("in/a.avi", 1);
            Prepare("-f mkv -e x264 -q 30 \"stray.avi\"", "");
            Get<CheckBox>("encodeLocationCheckBox").Checked = true;

            Get<Button>("encodeButton").PerformClick();
            Pump(() => Results.Text.Contains(Complete));

            Assert.Equal(new[] { "MergedOutput.mp4", "a.avi", "a.mkv" }, Directory.GetFiles(Path.Combine(Work, "in")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.DoesNotContain("stray", Results.Text);
            Assert.True(File.Exists(clip));
        }

        [Fact]
        public void CancelEndsTheEncoderDeletesItsOutputAndStartsNoFurtherFile()
        {
            MakeClip("in/a.avi", 60, "640x480");
            File.Copy(Path.Combine(Work, "in", "a.avi"), Path.Combine(Work, "in", "b.avi"));
            var output = Directory.CreateDirectory(Path.Combine(Work, "out")).FullName;
            Prepare("-f mp4 -e x264 -q 22", output);

            Get<Button>("encodeButton").PerformClick();
            Pump(() => Results.Text.Contains("Encoding: task 1 of 1"));
            Get<Button>("encodeButton").PerformClick();
            Pump(() => !Process.GetProcessesByName("HandBrakeCLI").Any());
            var settled = DateTime.Now.AddSeconds(2);
            Pump(() => DateTime.Now > settled);

            Assert.Contains("Operation Cancelled By User", Results.Text);
            Assert.Empty(Directory.GetFiles(output));
            Assert.Equal("1", Get<Label>("fileCountLabel").Text);
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);

            Get<Button>("encodeButton").PerformClick();
            Assert.Equal("Cancel Batch Operation", Get<Button>("encodeButton").Text);
            Assert.Equal("0", Get<Label>("fileCountLabel").Text);
            Get<Button>("encodeButton").PerformClick();
        }

        [Fact]
        public void MergeOnlyJoinsTheListedMp4FilesInListOrder()
        {
            MakeClip("in/a.mp4", 2, codec: "libx264");
            MakeClip("in/b.mp4", 1, codec: "libx264");
            MakeClip("in/c.avi", 1);
            MakeClip("in/MergedOutput.mp4", 5, codec: "libx264");
            Prepare("-f mp4", Work);

            Get<CheckBox>("mergeOutputCheckBox").Checked = true;
            var list = Get<ListBox>("folderFileListBox");
            Assert.Equal(new[] { "a.mp4", "b.mp4" }, list.Items.Cast<string>().Select(Path.GetFileName).OrderBy(n => n));
            var first = Path.GetFileName((string)list.Items[0]) == "a.mp4" ? 2 : 1;

            Get<Button>("encodeButton").PerformClick();
            Pump(() => Results.Text.Contains(Complete));

            Assert.Equal(new double[] { 0, first }, KeyFrameTimes(Path.Combine(Work, "in", "MergedOutput.mp4")));
            Assert.Empty(list.Items);
        }

        [Fact]
        public void NothingStartsWithoutTheEncoderFilesAnOutputFolderOrMp4FilesToMerge()
        {
            MakeClip("in/a.avi", 1);
            Prepare("-f mp4", Path.Combine(Work, "missing"));

            Get<TextBox>("handBrakeCLILocationTextBox").Text = Path.Combine(Work, "HandBrakeCLI");
            Get<Button>("encodeButton").PerformClick();
            Get<TextBox>("handBrakeCLILocationTextBox").Text = "/usr/bin/HandBrakeCLI";
            Get<Button>("encodeButton").PerformClick();
            Get<TextBox>("encodeLocationTextBox").Text = Work;
            Get<ListBox>("folderFileListBox").Items.Clear();
            Get<Button>("encodeButton").PerformClick();
            Get<TextBox>("folderTextBox").Text = Path.Combine(Work, "in");
            Raise(Get<TextBox>("folderTextBox"), "OnKeyDown", new KeyEventArgs(Keys.Return));
            Get<CheckBox>("mergeOutputCheckBox").Checked = true;
            Get<ListBox>("folderFileListBox").Items.Add(Path.Combine(Work, "in", "a.avi"));
            Get<Button>("encodeButton").PerformClick();

            Assert.Equal(new[]
            {
                "Unable to find the Handbrake application",
                "Operation Aborted : Error with a Source or Destination Location",
                "Operation Aborted : Error with a Source or Destination Location",
                "There are no MP4 files available to merge",
            }, Messages.Select(m => m.Trim()));
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);
        }
    }
}
