/*
 * Checks that at start the combo box lists the four default presets in order and the command box
 * shows the selected preset's query. The command box follows when the selection changes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HandBrake_Encoder.Tests
{
    public class StartTests : FormTestBase
    {
        [Fact]
        public void MainWindowListsThePresetsOfPresetsXmlAndShowsTheSelectedQuery()
        {
            Start();

            var presets = Get<ComboBox>("handbrakePresetsComboBox");
            Assert.Equal(new[] { "Normal", "High Profile", "Matroska", "Small" }, presets.Items.Cast<Preset>().Select(p => p.Name));
            Assert.Equal("-f mp4 -e x264 -q 22 -E av_aac", Get<TextBox>("handBrakeCMDTextBox").Text);

            // Index 2 is "Matroska", whose query differs from Normal's only by -f mkv.
            presets.SelectedIndex = 2;
            Assert.Equal("-f mkv -e x264 -q 22 -E av_aac", Get<TextBox>("handBrakeCMDTextBox").Text);
        }
    }
}
