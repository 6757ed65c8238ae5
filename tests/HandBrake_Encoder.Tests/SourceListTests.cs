/*
 * Checks the source file list. Typing a folder and pressing Enter, or leaving the box, lists the
 * supported files in that folder; with the recursive box checked, files in subfolders are listed
 * too. The folder and the recursive flag are kept in Settings and come back after Restart. Other
 * tests cover invalid paths, dropped files, moving and removing entries, the output folder choice
 * and the cleaning of a pasted command.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HandBrake_Encoder.Properties;
using Xunit;

namespace HandBrake_Encoder.Tests
{
    public class SourceListTests : FormTestBase
    {
        /// <summary>
        /// Enter is a single Return key event that the tests pass to the protected OnKeyDown
        /// through Raise.
        /// </summary>
        private static readonly KeyEventArgs Enter = new KeyEventArgs(Keys.Return);

        private ListBox List
        {
            get { return Get<ListBox>("folderFileListBox"); }
        }

        private string[] Listed
        {
            get { return List.Items.Cast<string>().ToArray(); }
        }

        /// <summary>
        /// Setting Text alone does not load the folder; the simulated Enter key does.
        /// </summary>
        private void TypeFolder(string path)
        {
            Get<TextBox>("folderTextBox").Text = path;
            Raise(Get<TextBox>("folderTextBox"), "OnKeyDown", Enter);
        }

        [Fact]
        public void TypedFolderListsSupportedFilesDepthFirstAndComesBackAtTheNextStart()
        {
            var a = MakeFile("in/a.avi");
            var b = MakeFile("in/b.mkv");
            // notes.txt is never listed, because only video files are picked up.
            MakeFile("in/notes.txt");
            var c = MakeFile("in/sub/c.mp4");
            var d = MakeFile("in/sub/deep/d.mov");
            Start();

            Get<CheckBox>("folderRecursiveCheckBox").Checked = true;
            TypeFolder(Path.Combine(Work, "in"));

            // A folder's files come before its subfolders: a and b in "in", then c in "sub", then
            // d in "sub/deep".
            Assert.Equal(new[] { a, b, c, d }, Listed);
            Assert.Equal("4", Get<Label>("fileCountLabel").Text);

            Restart();
            Assert.True(Get<CheckBox>("folderRecursiveCheckBox").Checked);
            Assert.Equal(Path.Combine(Work, "in"), Get<TextBox>("folderTextBox").Text);
            Assert.Equal(new[] { a, b, c, d }, Listed);

            Get<CheckBox>("folderRecursiveCheckBox").Checked = false;
            // Leaving the box reloads with the flag now off, so only a and b from the top folder
            // remain.
            Raise(Get<TextBox>("folderTextBox"), "OnLeave", System.EventArgs.Empty);
            Assert.Equal(new[] { a, b }, Listed);
            Assert.Equal("2", Get<Label>("fileCountLabel").Text);
        }

        [Fact]
        public void FolderThatDoesNotExistIsRefusedAndAnEmptyBoxIgnored()
        {
            var a = MakeFile("in/a.avi");
            Start();
            TypeFolder(Path.Combine(Work, "in"));

            var missing = Path.Combine(Work, "missing");
            TypeFolder(missing);
            Assert.Contains("This is not a valid path: " + missing, Messages.Single());
            // The bad path is fully selected for retyping, and the setting keeps the last valid
            // folder.
            Assert.Equal(missing.Length, Get<TextBox>("folderTextBox").SelectionLength);
            Assert.Equal(Path.Combine(Work, "in"), Settings.Default.FolderToEncode);

            // An empty box is ignored: no new message and the list is unchanged.
            TypeFolder("");
            Assert.Single(Messages);
            Assert.Equal(new[] { a }, Listed);
        }

        [Fact]
        public void DroppedFilesAreAppendedAndFoldersSkipped()
        {
            var a = MakeFile("in/a.avi");
            var dropped = MakeFile("other/clip.mkv");
            Start();
            TypeFolder(Path.Combine(Work, "in"));

            // One file and one folder are dropped; only the file is appended after the existing
            // entries.
            var data = new DataObject(DataFormats.FileDrop, new[] { dropped, Path.Combine(Work, "other") });
            Raise(List, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

            Assert.Equal(new[] { a, dropped }, Listed);
            Assert.Equal("2", Get<Label>("fileCountLabel").Text);
        }

        [Fact]
        public void FilesAreMovedOneAtATimeWithinTheListAndRemoved()
        {
            var a = MakeFile("in/a.avi");
            var b = MakeFile("in/b.mkv");
            var c = MakeFile("in/c.mp4");
            Start();
            TypeFolder(Path.Combine(Work, "in"));

            // Index 2 holds c, so moving it up swaps it with b, and the selection follows to index
            // 1.
            List.SelectedIndex = 2;
            Get<Button>("fileUpButton").PerformClick();
            Assert.Equal(new[] { a, c, b }, Listed);
            Assert.Equal(1, List.SelectedIndex);
            Get<Button>("fileDownButton").PerformClick();
            // The first move down puts c back at index 2; the second does nothing because c is
            // already last.
            Get<Button>("fileDownButton").PerformClick();
            Assert.Equal(new[] { a, b, c }, Listed);

            List.ClearSelected();
            List.SelectedIndex = 0;
            // Moving the top item up changes nothing and shows no message.
            Get<Button>("fileUpButton").PerformClick();
            // With two items selected, moving is refused with a message and the order stays a, b,
            // c.
            List.SetSelected(1, true);
            Get<Button>("fileDownButton").PerformClick();
            Assert.Equal("Move of multiple items not supported", Messages.Single().Trim());
            Assert.Equal(new[] { a, b, c }, Listed);

            // Remove deletes every selected item, here a and b, leaving only c.
            Get<Button>("fileRemoveButton").PerformClick();
            Assert.Equal(new[] { c }, Listed);
            List.SelectedIndex = 0;
            // The Delete key removes the selection too, and the count label drops to 0.
            Raise(List, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Empty(Listed);
            Assert.Equal("0", Get<Label>("fileCountLabel").Text);
        }

        [Fact]
        public void OutputFolderIsSavedOrReplacedByTheFirstFilesFolder()
        {
            MakeFile("in/a.avi");
            var output = Directory.CreateDirectory(Path.Combine(Work, "out")).FullName;
            Start();
            TypeFolder(Path.Combine(Work, "in"));
            var box = Get<TextBox>("encodeLocationTextBox");

            // A missing output folder is refused on leave, just like the source folder.
            box.Text = Path.Combine(Work, "missing");
            Raise(box, "OnLeave", System.EventArgs.Empty);
            Assert.Contains("This is not a valid path: " + Path.Combine(Work, "missing"), Messages.Single());
            box.Text = output;
            Raise(box, "OnKeyDown", Enter);
            Assert.Equal(output, Settings.Default.DefaultEncodeLocation);

            // Checking this box replaces the output path with the folder of the first listed file
            // and locks the text box.
            Get<CheckBox>("encodeLocationCheckBox").Checked = true;
            Assert.Equal(Path.Combine(Work, "in"), box.Text);
            Assert.False(box.Enabled);

            Restart();
            box = Get<TextBox>("encodeLocationTextBox");
            Assert.True(Get<CheckBox>("encodeLocationCheckBox").Checked);
            Assert.Equal(Path.Combine(Work, "in"), box.Text);
            // Unchecking restores the saved output folder and re-enables the box.
            Get<CheckBox>("encodeLocationCheckBox").Checked = false;
            Assert.Equal(output, box.Text);
            Assert.True(box.Enabled);
        }

        [Fact]
        public void CommandBoxKeepsOnlyTheFlagsOfAPastedCommand()
        {
            Start();
            // Quoted arguments are dropped but their flags and spaces stay, so `-i "a.avi" -o
            // "b.mp4" -f mp4` becomes `-i  -o  -f mp4`, and that text is also saved.
            Get<TextBox>("handBrakeCMDTextBox").Text = "-i \"a.avi\" -o \"b.mp4\" -f mp4";

            Assert.Equal("-i  -o  -f mp4", Get<TextBox>("handBrakeCMDTextBox").Text);
            Assert.Equal("-i  -o  -f mp4", Settings.Default.HandBrakeCMD);
        }
    }
}
