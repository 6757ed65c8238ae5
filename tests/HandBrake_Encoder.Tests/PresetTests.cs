/*
 * Checks how presets are shown, saved, cloned, deleted and reloaded. The combo box lists the four
 * default presets first, followed by custom ones, and custom presets are written to
 * customPresets.bin with BinaryFormatter. Naming dialogs are answered by handlers queued in
 * Answers. The last two tests call Presets directly, including its private ImportPresets method
 * through reflection. Because the preset lists are shared between Presets instances,
 * ForgetLoadedPresets must run before a Restart that is meant to read the files again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace HandBrake_Encoder.Tests
{
    public class PresetTests : FormTestBase
    {
        /// <summary>
        /// This is the file the form writes custom presets to, and it is read back here to check
        /// what was stored.
        /// </summary>
        private static readonly string CustomPresetsFile = Path.Combine(HandBrakeFolder, "customPresets.bin");

        private ComboBox Combo
        {
            get { return Get<ComboBox>("handbrakePresetsComboBox"); }
        }

        private string[] Names
        {
            // Names come out in combo order, so index 4 is the first custom preset after the four
            // defaults.
            get { return Combo.Items.Cast<Preset>().Select(p => p.Name).ToArray(); }
        }

        private void AnswerName(string name)
        {
            Answers.Enqueue(dialog =>
            {
                dialog.Controls["nameTextBox"].Text = name;
                ((Button)dialog.AcceptButton).PerformClick();
            });
        }

        /// <summary>
        /// The cast fails if the file holds anything other than a List&lt;Preset&gt;.
        /// </summary>
        private static List<Preset> ReadCustomPresetsFile()
        {
            using (var stream = File.OpenRead(CustomPresetsFile))
            {
                return (List<Preset>)new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// Empties the shared lists, so that the next Presets made reads the files again.
        /// </summary>
        private static void ForgetLoadedPresets()
        {
            var presets = new Presets();
            presets.GetDefaultPresets().Clear();
            presets.GetCustomPresets().Clear();
        }

        [Fact]
        public void SavingADefaultPresetAsksForANameAndCancelStoresNothing()
        {
            Start();
            // Cancelling the name dialog adds no preset and does not create the file, so the count
            // stays at 4.
            Answers.Enqueue(dialog => ((Button)dialog.CancelButton).PerformClick());
            Get<Button>("createNewPresetButton").PerformClick();
            Assert.Equal(4, Names.Length);
            Assert.False(File.Exists(CustomPresetsFile));

            // Saving while a default preset is selected asks for a new name instead of changing
            // the default.
            Get<TextBox>("handBrakeCMDTextBox").Text = "-f mkv -e x264 -q 30";
            AnswerName("Mine");
            Get<Button>("createNewPresetButton").PerformClick();

            Assert.Equal(new[] { "Normal", "High Profile", "Matroska", "Small", "Mine" }, Names);
            Assert.Equal("Mine", ((Preset)Combo.SelectedItem).Name);
            Assert.Equal("-f mkv -e x264 -q 30", ReadCustomPresetsFile().Single(p => p.Name == "Mine").Query);
        }

        [Fact]
        public void SavingACustomPresetReplacesItAndCloningAddsOne()
        {
            Start();
            AnswerName("Mine");
            // Cloning asks for a name, then selects the new preset.
            Get<Button>("clonePresetButton").PerformClick();
            Assert.Equal("Mine", ((Preset)Combo.SelectedItem).Name);

            Get<TextBox>("handBrakeCMDTextBox").Text = "-f mp4 -q 40";
            // With the custom preset "Mine" selected, saving asks for no name and overwrites it.
            // The file then holds one entry with the new query, and the combo still has five
            // items.
            Get<Button>("createNewPresetButton").PerformClick();

            var stored = ReadCustomPresetsFile();
            Assert.Equal("-f mp4 -q 40", stored.Single().Query);
            Assert.Equal(5, Names.Length);
            Assert.Empty(Answers);
        }

        [Fact]
        public void OnlyCustomPresetsAreDeleted()
        {
            Start();
            AnswerName("Mine");
            Get<Button>("clonePresetButton").PerformClick();

            // Index 1 is "High Profile", a default, so the delete is refused with a message and
            // nothing is removed.
            Combo.SelectedIndex = 1;
            Get<Button>("deletePresetButton").PerformClick();
            Assert.Equal("It is only possible to delete Custom Presets", Messages.Single().Trim());
            Assert.Equal(5, Names.Length);

            // Index 4 is "Mine", the only custom preset, so it is deleted from the combo and from
            // the file.
            Combo.SelectedIndex = 4;
            Get<Button>("deletePresetButton").PerformClick();
            Assert.Equal(new[] { "Normal", "High Profile", "Matroska", "Small" }, Names);
            Assert.Empty(ReadCustomPresetsFile());
        }

        [Fact]
        public void CustomPresetsAndTheChosenOneComeBackAtTheNextStart()
        {
            Start();
            AnswerName("First");
            Get<Button>("clonePresetButton").PerformClick();
            AnswerName("Second");
            Get<Button>("clonePresetButton").PerformClick();
            // Index 4 is "First", and the restart shows that this choice is saved.
            Combo.SelectedIndex = 4;

            ForgetLoadedPresets();
            Restart();

            Assert.Equal(new[] { "Normal", "High Profile", "Matroska", "Small", "First", "Second" }, Names);
            Assert.Equal("First", ((Preset)Combo.SelectedItem).Name);
        }

        [Fact]
        public void DefaultNamesWinOverCustomOnesAndAddingUnderAUsedNameReplaces()
        {
            var presets = new Presets();
            // A custom preset named "Normal" stays in the custom list, but every lookup by that
            // name returns the default: type Default, the default query and merged index 0.
            presets.AddPreset(Presets.PresetType.Custom, new Preset { Name = "Normal", Query = "-f mkv" });
            presets.AddPreset(Presets.PresetType.Custom, new Preset { Name = "Mine", Query = "-f mp4 -q 1" });
            // A second "Mine" replaces the first, so the custom list holds only "Normal" and
            // "Mine", with the query ending in -q 2.
            presets.AddPreset(Presets.PresetType.Custom, new Preset { Name = "Mine", Query = "-f mp4 -q 2" });
            // Adding to the Default type has no effect, so "Ignored" is Unknown and has no merged
            // index (-1).
            presets.AddPreset(Presets.PresetType.Default, new Preset { Name = "Ignored", Query = "" });

            Assert.Equal(Presets.PresetType.Default, presets.GetPresetType("Normal"));
            Assert.Equal("-f mp4 -e x264 -q 22 -E av_aac", presets.FindPresetByName("Normal").Query);
            Assert.Equal(0, presets.GetIndexInMergedPresetList("Normal"));
            Assert.Equal(Presets.PresetType.Custom, presets.GetPresetType("Mine"));
            Assert.Equal(new[] { "Normal", "Mine" }, presets.GetCustomPresets().Select(p => p.Name));
            Assert.Equal("-f mp4 -q 2", presets.FindPresetByName(Presets.PresetType.Custom, "Mine").Query);
            Assert.Equal(Presets.PresetType.Unknown, presets.GetPresetType("Ignored"));
            Assert.Equal(-1, presets.GetIndexInMergedPresetList("Ignored"));
        }

        [Fact]
        public void ACustomPresetsFileNamingAnotherTypeIsRefusedWholeAndAMissingOneLeavesTheDefaults()
        {
            var import = typeof(Presets).GetMethod("ImportPresets", BindingFlags.Instance | BindingFlags.NonPublic);
            var presets = new Presets();
            presets.AddPreset(Presets.PresetType.Custom, new Preset { Name = "Held", Query = "-f mp4" });

            // With the defaults cleared and no custom file yet, the import reports false but still
            // restores the four defaults.
            presets.GetDefaultPresets().Clear();
            Assert.False((bool)import.Invoke(presets, null));
            Assert.Equal(4, presets.GetDefaultPresets().Count);

            // A file holding a List<StringBuilder> is refused as a whole. The import returns
            // false, the defaults come back, and the custom list keeps only "Held".
            using (var stream = File.Create(CustomPresetsFile))
            {
                new BinaryFormatter().Serialize(stream, new List<StringBuilder> { new StringBuilder("-f mp4") });
            }
            presets.GetDefaultPresets().Clear();
            Assert.False((bool)import.Invoke(presets, null));
            Assert.Equal(4, presets.GetDefaultPresets().Count);
            Assert.Equal("Held", presets.GetCustomPresets().Single().Name);
        }
    }
}
