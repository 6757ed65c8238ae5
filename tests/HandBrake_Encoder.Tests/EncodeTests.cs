/*
 * Drives the main form end to end through FormTestBase: every test first makes short clips with
 * ffmpeg in its own work folder. The encoding tests then prepare the form with an encoder path, a
 * command and an output folder, click the batch button and pump messages until the results box
 * reports the end of the batch. The tests then check outputs on disk, and check merged files
 * through key-frame times read with ffprobe, which show where each joined clip begins and so in
 * what order the clips were joined. Cancel and exit are driven through the same button or menu
 * item while HandBrakeCLI or a slow merge script is running, and the last test reads the texts of
 * the message boxes that refuse to start.
 */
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
        /// <summary>
        /// The form writes this to the results box when a batch ends, and also after a cancel, so
        /// the tests wait on it in both cases.
        /// </summary>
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
            // -skip_frame nokey keeps only key frames, one pts_time per line; splitting on
            // newlines and commas and rounding turns each time into whole seconds.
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
            // Moving b above a makes the list order differ from name order, so the merge has to
            // follow the list.
            list.SelectedIndex = list.Items.IndexOf(Path.Combine(Work, "in", "b.avi"));
            Get<Button>("fileUpButton").PerformClick();

            Get<Button>("encodeButton").PerformClick();
            // While a batch runs, the button turns into a red cancel button and the output tab is
            // brought forward.
            Assert.Equal("Cancel Batch Operation", Get<Button>("encodeButton").Text);
            Assert.Equal(Color.Red, Get<Button>("encodeButton").BackColor);
            Assert.Equal("conversionOutputTabPage", Get<TabControl>("handbrakeTabControl").SelectedTab.Name);
            Pump(() => Results.Text.Contains(Complete));

            Assert.True(File.Exists(Path.Combine(output, "a.mp4")));
            Assert.True(File.Exists(Path.Combine(output, "b.mp4")));
            // The list runs b (3 s) then a (1 s), so the merged file is expected to have key
            // frames at 0 and 3; a then b would give 0 and 1.
            Assert.Equal(new double[] { 0, 3 }, KeyFrameTimes(Path.Combine(output, "MergedOutput.mp4")));
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);
            Assert.Equal(Color.LightGreen, Get<Button>("encodeButton").BackColor);

            // Exiting after the batch has finished must not remove finished outputs.
            Menu("exitToolStripMenuItem").PerformClick();
            Assert.True(File.Exists(Path.Combine(output, "a.mp4")));
        }

        [Fact]
        public void WithTheSourceLocationEachOutputGoesBesideItsSourceWithTheFormatsExtension()
        {
            var clip = MakeClip("in/a.avi", 1);
            // The quoted file name at the end of the command should not reach the log; only the
            // listed source is expected to be encoded.
            Prepare("-f mkv -e x264 -q 30 \"stray.avi\"", "");
            Get<CheckBox>("encodeLocationCheckBox").Checked = true;

            Get<Button>("encodeButton").PerformClick();
            Pump(() => Results.Text.Contains(Complete));

            // Ordinal sort gives a fixed order; the folder should hold the source, its .mkv output
            // and a MergedOutput.mp4, which keeps .mp4 even with the mkv format.
            Assert.Equal(new[] { "MergedOutput.mp4", "a.avi", "a.mkv" }, Directory.GetFiles(Path.Combine(Work, "in")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.DoesNotContain("stray", Results.Text);
            Assert.True(File.Exists(clip));
        }

        [Fact]
        public void AnMp4SourceEncodedBesideItselfIsKeptAndItsOutputGetsAnotherName()
        {
            // An mp4 source encoded to mp4 in the same folder would have its output's name, so the
            // output is expected as a_encoded.mp4.
            var clip = MakeClip("in/a.mp4", 1, codec: "libx264");
            Prepare("-f mp4 -e x264 -q 30", "");
            Get<CheckBox>("encodeLocationCheckBox").Checked = true;

            Get<Button>("encodeButton").PerformClick();
            Pump(() => Results.Text.Contains(Complete));

            Assert.True(File.Exists(clip));
            Assert.True(File.Exists(Path.Combine(Work, "in", "a_encoded.mp4")));
        }

        [Fact]
        public void CancelDuringTheMergeStopsMp4BoxAndKeepsTheEncodedFile()
        {
            MakeClip("in/a.avi", 1);
            var output = Directory.CreateDirectory(Path.Combine(Work, "out")).FullName;
            // A merge tool that takes its time, so that the cancel comes while it runs.
            var pidFile = Path.Combine(Work, "merge.pid");
            // The script writes its own pid and then replaces itself with sleep through exec, so
            // the pid in the file is the process that must be ended.
            var mergeTool = MakeFile("MP4Box/MP4Box.exe", "#!/bin/sh\necho $$ > \"" + pidFile + "\"\nexec sleep 120\n");
            Run("chmod", "+x \"" + mergeTool + "\"");
            var startFolder = Environment.CurrentDirectory;
            // The script lies under Work, so the form is run with Work as its current folder for
            // the relative MP4Box path to lead there.
            Environment.CurrentDirectory = Work;
            try
            {
                Prepare("-f mp4 -e x264 -q 30", output);
                Get<Button>("encodeButton").PerformClick();
                // Waiting for the pid makes the cancel land while the merge is running, not during
                // the encode.
                Pump(() => File.Exists(pidFile) && File.ReadAllText(pidFile).Trim().Length > 0);
                Get<Button>("encodeButton").PerformClick();
                Pump(() => Results.Text.Contains(Complete));
            }
            finally
            {
                // Restored in finally so a timeout does not leave later tests in the wrong folder.
                Environment.CurrentDirectory = startFolder;
            }

            // On Linux a process's /proc entry disappears once the process has ended.
            Assert.False(Directory.Exists("/proc/" + File.ReadAllText(pidFile).Trim()));
            Assert.True(File.Exists(Path.Combine(output, "a.mp4")));
        }

        [Fact]
        public void CancelOrExitEndsTheEncoderDeletesItsOutputAndStartsNoFurtherFile()
        {
            // A 60 s 640x480 clip keeps HandBrakeCLI busy long enough to be cancelled; b and c
            // give further files that must not start.
            MakeClip("in/a.avi", 60, "640x480");
            File.Copy(Path.Combine(Work, "in", "a.avi"), Path.Combine(Work, "in", "b.avi"));
            File.Copy(Path.Combine(Work, "in", "a.avi"), Path.Combine(Work, "in", "c.avi"));
            var output = Directory.CreateDirectory(Path.Combine(Work, "out")).FullName;
            Prepare("-f mp4 -e x264 -q 22", output);

            Get<Button>("encodeButton").PerformClick();
            Pump(() => Results.Text.Contains("Encoding: task 1 of 1"));
            Get<Button>("encodeButton").PerformClick();
            // After the encoder is gone, two more seconds pass so that a next file started by
            // mistake would show.
            Pump(() => !Process.GetProcessesByName("HandBrakeCLI").Any());
            var settled = DateTime.Now.AddSeconds(2);
            Pump(() => DateTime.Now > settled);

            Assert.Contains("Operation Cancelled By User", Results.Text);
            Assert.Empty(Directory.GetFiles(output));
            // Three files were listed and the first run took one, leaving 2; the second start
            // takes another, leaving 1.
            Assert.Equal("2", Get<Label>("fileCountLabel").Text);
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);

            Get<Button>("encodeButton").PerformClick();
            Assert.Equal("Cancel Batch Operation", Get<Button>("encodeButton").Text);
            Assert.Equal("1", Get<Label>("fileCountLabel").Text);
            Pump(() => Process.GetProcessesByName("HandBrakeCLI").Any());
            // Exit during an encode must end HandBrakeCLI and leave no partial output.
            Menu("exitToolStripMenuItem").PerformClick();
            settled = DateTime.Now.AddSeconds(2);
            Pump(() => DateTime.Now > settled);
            Assert.False(Process.GetProcessesByName("HandBrakeCLI").Any());
            Assert.Empty(Directory.GetFiles(output));
        }

        [Fact]
        public void MergeOnlyJoinsTheListedMp4FilesInListOrder()
        {
            MakeClip("in/a.mp4", 2, codec: "libx264");
            MakeClip("in/b.mp4", 1, codec: "libx264");
            MakeClip("in/c.avi", 1);
            // The .avi file and an existing MergedOutput.mp4 must both be left out of the list
            // when only merging.
            MakeClip("in/MergedOutput.mp4", 5, codec: "libx264");
            Prepare("-f mp4", Work);

            Get<CheckBox>("mergeOutputCheckBox").Checked = true;
            var list = Get<ListBox>("folderFileListBox");
            Assert.Equal(new[] { "a.mp4", "b.mp4" }, list.Items.Cast<string>().Select(Path.GetFileName).OrderBy(n => n));
            // Listing order follows the folder, so the second key frame is at the first listed
            // clip's length: 2 s if a comes first, otherwise 1 s.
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
            // Leaving the missing output folder raises the first message, Messages[0].
            Prepare("-f mp4", Path.Combine(Work, "missing"));

            // Each click below fails on the next check in turn: the encoder missing, the output
            // folder missing, an empty list, then merging with no mp4 listed.
            Get<TextBox>("handBrakeCLILocationTextBox").Text = Path.Combine(Work, "HandBrakeCLI");
            Get<Button>("encodeButton").PerformClick();
            Get<TextBox>("handBrakeCLILocationTextBox").Text = "/usr/bin/HandBrakeCLI";
            Get<Button>("encodeButton").PerformClick();
            Get<TextBox>("encodeLocationTextBox").Text = Work;
            Raise(Get<TextBox>("encodeLocationTextBox"), "OnLeave", EventArgs.Empty);
            Get<ListBox>("folderFileListBox").Items.Clear();
            Get<Button>("encodeButton").PerformClick();
            Get<TextBox>("folderTextBox").Text = Path.Combine(Work, "in");
            Raise(Get<TextBox>("folderTextBox"), "OnKeyDown", new KeyEventArgs(Keys.Return));
            Get<CheckBox>("mergeOutputCheckBox").Checked = true;
            Get<ListBox>("folderFileListBox").Items.Add(Path.Combine(Work, "in", "a.avi"));
            Get<Button>("encodeButton").PerformClick();

            Assert.Contains("This is not a valid path: " + Path.Combine(Work, "missing"), Messages[0]);
            Assert.Equal(new[]
            {
                "Unable to find the Handbrake application",
                "Operation Aborted : Error with a Source or Destination Location",
                "Operation Aborted : Error with a Source or Destination Location",
                "There are no MP4 files available to merge",
            }, Messages.Skip(1).Select(m => m.Trim()));
            // None of the refused attempts may leave the button in its running state.
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);
        }
    }
}
