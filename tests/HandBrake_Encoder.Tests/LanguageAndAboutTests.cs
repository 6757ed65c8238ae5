/*
 * Drives the main form through FormTestBase to check the about box text and the language menu.
 * Each dialog's answer is queued before the click that opens it, so the handler can run while the
 * modal dialog is showing. Choosing German saves the Language setting and moves the menu check
 * mark at once, but the form's text only changes after Restart.
 */
using System.Windows.Forms;
using HandBrake_Encoder.Properties;
using Xunit;

namespace HandBrake_Encoder.Tests
{
    public class LanguageAndAboutTests : FormTestBase
    {
        [Fact]
        public void AboutBoxShowsTheProgramsNameAndVersion()
        {
            Start();
            string shown = null;
            // The handler reads both labels before pressing the accept button, which closes the
            // about box so the menu click can return.
            Answers.Enqueue(about =>
            {
                shown = about.Controls["productLabel"].Text + " " + about.Controls["versionLabel"].Text;
                ((Button)about.AcceptButton).PerformClick();
            });

            Menu("aboutToolStripMenuItem").PerformClick();

            Assert.Equal("Handbrake Batch Encoder Version 1.0.0.0", shown);
        }

        [Fact]
        public void ChosenLanguageTakesEffectAtTheNextStart()
        {
            Start();
            Menu("germanToolStripMenuItem").PerformClick();
            Assert.Equal("de-CH", Settings.Default.Language);
            Assert.False(Menu("englishToolStripMenuItem").Checked);
            // The title is still English because the new language is read only when the form is
            // built.
            Assert.Equal("Handbrake Batch Encoder", Form.Text);

            Restart();
            Assert.Equal("Handbrake Stapelkodierer", Form.Text);
            Assert.Equal("Suchen...", Get<Button>("folderSelectButton").Text);
            Assert.Equal("Konvertierungsausgabe", Get<TabControl>("handbrakeTabControl").TabPages[1].Text);
            Assert.Equal("Kodierung &planen", Menu("scheduleEncodingToolStripMenuItem1").Text);
            // This button keeps its English caption even under de-CH, so not every control is
            // translated.
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);
            Assert.True(Menu("germanToolStripMenuItem").Checked);

            Menu("englishToolStripMenuItem").PerformClick();
            Restart();
            Assert.Equal("Browse...", Get<Button>("folderSelectButton").Text);
            // Each language click showed the same restart notice, which is why there are two
            // entries here.
            Assert.Equal(new[] { "This operation requires a restart", "This operation requires a restart" }, Messages.ConvertAll(m => m.Trim()));
        }
    }
}
