using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using log4net;
using log4net.Config;

namespace HandBrake_Encoder
{
    /*************************************************************************************
     * 
     *          class handBrakeBatchEncoder
     * 
     *************************************************************************************/
    public partial class handBrakeBatchEncoder : Form
    {
        public static ILog Log = LogManager.GetLogger("HandbrakeEncoder");                   // encoder log entry

        /// <summary>
        /// Idle and Complete mean the encode button starts work; Encoding and Merging mean it
        /// cancels. appState starts as Idle, the enum's first value.
        /// </summary>
        public enum ApplicationState                        // define the various application status types
        {
            Idle,
            Encoding,
            Merging,
            Complete
        }

        /// <summary>
        /// Output path of the file currently being encoded. It also tags output lines and is
        /// deleted on cancel.
        /// </summary>
        private string destination;
        private bool executionCancelled;                    // allows us to track if the user has cancelled operation
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(handBrakeBatchEncoder));
        private string startBatchOperationText;
        private string cancelOperationText;
        private readonly ToolTip encodeButtonToolTip = new ToolTip();
        private readonly ToolTip encodeLocationButtonToolTip = new ToolTip();
        private readonly ToolTip encodeLocationTextBoxToolTip = new ToolTip();
        private readonly ToolTip fileRemoveButtonToolTip = new ToolTip();
        private readonly ToolTip folderRecursiveCheckBoxToolTip = new ToolTip();
        private readonly ToolTip folderSelectButtonToolTip = new ToolTip();
        private readonly ToolTip handBrakeCLILocationTextBoxToolTip = new ToolTip();
        private readonly ToolTip handBrakeCMDTextBoxToolTip = new ToolTip();
        private string handBrakeCLI;
        private string handBrakeCMD;
        private readonly List<string> fileTypes = new List<string>();
        /// <summary>
        /// Output paths in encode order. Cleared at the start of each batch and rebuilt from the
        /// list in merge-only mode.
        /// </summary>
        private readonly List<string> filesToMerge = new List<string>();                        // track the files to be merged at the end of the operation
        private bool isShown;
        private Presets presets;
        /// <summary>
        /// Replaced by each CLI or MP4Box start, so it refers only to the most recent process.
        /// </summary>
        private Process process;                                                                // track the progress of the handbrake CLI process
        private ApplicationState appState;                                                      // track the state of the application
        private bool mergeOnlyOperation;                                                        // tracks if the user has used to check to enable the merge only feature

        /// <summary>
        /// Initialise the GUI
        /// </summary>
        public handBrakeBatchEncoder()
        {
            // The UI culture must be set before InitializeComponent, which applies the localised
            // resources. "de-CH" selects the German resources; an empty setting gives the
            // invariant culture and the neutral resources. A language change therefore needs a
            // restart.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            InitializeComponent();
            LocalGUIInitialisation();
        }

        /// <summary>
        /// Performs all required GUI initialisation apart from InitializeComponent();
        /// </summary>
        private void LocalGUIInitialisation()
        {
            // Must run before the first Log call so log4net has its appenders configured.
            XmlConfigurator.Configure();                                                    // configuration for the logger

            // The banner is logged at Error level, so it appears whenever the threshold is at or
            // below Error, even if Debug and Info are filtered out.
            Log.Error("");
            Log.Error("");
            Log.Error("");
            Log.Error("**********************************************");
            Log.Error("Handbrake Batch Application");
            // Environment.Version is the runtime version, not the tool's.
            Log.Error("Ver. : " + Environment.Version);
            Log.Error("OS Version : " + Environment.OSVersion);
            Log.Error("**********************************************");
            Log.Error("");

            Log.Debug("Local Initialisation Successful " + DateTime.Now);

            // Setup input folder paths
            folderRecursiveCheckBox.Checked = Properties.Settings.Default.IncludeSubs;
            handBrakeCLI = Properties.Settings.Default.HandBrakeCLILocation;
            handBrakeCMD = Properties.Settings.Default.HandBrakeCMD;

            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            folderBrowserDialog.ShowNewFolderButton = false;
            encodeFolderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            encodeFolderBrowserDialog.ShowNewFolderButton = false;

            encodeLocationTextBox.Text = Properties.Settings.Default.DefaultEncodeLocation;
            folderTextBox.Text = Properties.Settings.Default.FolderToEncode;
            handBrakeCLIOpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            handBrakeCLIOpenFileDialog.Filter = "HandBrakeCLI|Handbrakecli.exe";
            handBrakeCMDTextBox.Text = handBrakeCMD;
            handBrakeCLILocationTextBox.Text = handBrakeCLI;

            // set the language selection in the menu correctly
            if (Properties.Settings.Default.Language == "de-CH")
            {
                germanToolStripMenuItem.Checked = true;
                englishToolStripMenuItem.Checked = false;
            }
            else
            {
                germanToolStripMenuItem.Checked = false;
                englishToolStripMenuItem.Checked = true;
            }

            startBatchOperationText = "Start Batch Operation";
            cancelOperationText = "Cancel Batch Operation";
            encodeButton.Text = startBatchOperationText;

            // File types must be loaded before SetupSourceFolder, which filters the folder by
            // them.
            LoadSupportedFileTypes();
            // Fills the list from the saved folder. A failure such as a missing folder is logged
            // and leaves the list empty.
            SetupSourceFolder(Properties.Settings.Default.FolderToEncode);
        }

        /// <summary>
        /// Based on the Application users settings load the allowable file types that we can convert
        /// </summary>
        private void LoadSupportedFileTypes()
        {
            Log.Debug("Loading File Types");

            // The setting is a space-separated list of extensions without dots. Example: "avi mkv"
            // yields "*.avi" and "*.mkv".
            var filetypes = new List<string>(Properties.Settings.Default.SupportedFileTypes.Split(' '));

            foreach (var filetype in filetypes)
            {
                fileTypes.Add("*." + filetype);
            }

            Log.Debug(fileTypes.Count.ToString(CultureInfo.InvariantCulture) + " File Types Loaded");
        }

        /// <summary>
        /// handle the operation of the user manually entering a directory into the encode from folder input box
        /// </summary>
        private void encodeFromFolderEntered()
        {
            // check to ensure that the path entered is valid
            if (Directory.Exists(folderTextBox.Text))
            {
                // Only an existing folder is saved and listed. An empty box is ignored silently;
                // any other text shows an error and reselects the text.
                Properties.Settings.Default.FolderToEncode = folderTextBox.Text;
                Properties.Settings.Default.Save();

                folderFileListBox.Items.Clear();        // clear the list, ready for the new set of files entered

                foreach (var filetype in fileTypes)
                {
                    foreach (string files in Directory.GetFiles(folderTextBox.Text, filetype))
                    {
                        folderFileListBox.Items.Add(files);
                    }
                }

                // Top-level files are added above; DirSearch adds subfolder files only when
                // recursion is checked.
                DirSearch(folderTextBox.Text);
                fileCountLabel.Text = folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture);
                UpdateDestinationLocation();
            }
            else if (folderTextBox.Text != "")  // show message as long as the user intered something in the input box
            {
                MessageBox.Show("This is not a valid path: " + folderTextBox.Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                folderTextBox.Focus();
                folderTextBox.Select(0, folderTextBox.Text.Length);
            }
        }

        /// <summary>
        /// handle the operation of the user manually entering a directory into the encode to location input box
        /// if valid store it as the default encode location
        /// </summary>
        private void encodeToLocationEntered()
        {
            if (Directory.Exists(encodeLocationTextBox.Text))
            {
                // The box cannot be empty here because Directory.Exists failed for empty text, so
                // the Substring is in range. Example: "D:\out\" is stored as "D:\out".
                string chr = encodeLocationTextBox.Text.Substring(encodeLocationTextBox.Text.Length - 1);

                // strip out trailing slash for appending of filename later
                if (chr == "\\")
                {
                    // remove trailing slash on the source path
                    encodeLocationTextBox.Text = encodeLocationTextBox.Text.Substring(0, encodeLocationTextBox.Text.Length - 1);
                }
                Properties.Settings.Default.DefaultEncodeLocation = encodeLocationTextBox.Text;
                Properties.Settings.Default.Save();
            }
            else if (encodeLocationTextBox.Text != "")  // show message as long as the user intered something in the input box
            {
                MessageBox.Show("This is not a valid path: " + encodeLocationTextBox.Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                encodeLocationTextBox.Focus();
                encodeLocationTextBox.Select(0, encodeLocationTextBox.Text.Length);
            }
        }

        /// <summary>
        /// Based on the handbrake preset, set all element of the preset GUI
        /// </summary>
        public void setPresets()
        {
            LoadPresetsDataSource();
        }
        /// <summary>
        /// search through a folder, collecting files
        /// </summary>
        /// <param name="sDir"></param>
        private void DirSearch(string sDir)
        {
            // Each level adds the matching files of its immediate subfolders and then recurses
            // into each, so files appear folder by folder, depth first. An exception, such as from
            // an unreadable folder, skips the remaining subfolders of that level and is only
            // written to the console.
            try
            {
                if (folderRecursiveCheckBox.Checked)
                {
                    foreach (string d in Directory.GetDirectories(sDir))
                    {
                        foreach (var filetype in fileTypes)
                        {
                            foreach (string f in Directory.GetFiles(d, filetype))
                            {
                                folderFileListBox.Items.Add(f);
                            }
                        }
                        DirSearch(d);
                    }
                }
            }
            catch (System.Exception excpt)
            {
                System.Console.WriteLine(excpt.Message);
            }
        }

        /// <summary>
        /// Remove the first item in the listbox, beginning file selection
        /// </summary>
        private void RemoveListItem()
        {
            // Callers reach this only with a non-empty list; RemoveAt(0) would throw otherwise.
            folderFileListBox.Items.RemoveAt(0);
            fileCountLabel.Text = folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Validate that the source and destination locations exist
        /// </summary>
        /// <returns></returns>
        private bool validateDestSourceLocations()
        {
            // ensure that if the files in the folderFileListBox exist, we can just return that here
            bool result = true;

            // Returns false for an empty list, for any listed file that no longer exists, and for
            // an empty or missing destination folder. The destination is checked even with the
            // source-location option on, since the box then holds the first file's folder.
            if (folderFileListBox.Items.Count <= 0)
            {
                result = false;
            }
            else
            {
                bool anyFileMissing = folderFileListBox.Items
                                        .Cast<string>()
                                        .Any(file => !File.Exists(file));

                if (anyFileMissing)
                {
                    result = false;
                }
            }

            // only perform destination location checks if result is still true from the source list file checks
            if (result)
            {
                if (string.IsNullOrEmpty(encodeLocationTextBox.Text))
                {
                    result = false;
                }
                else if (!Directory.Exists(encodeLocationTextBox.Text))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the specified Files from the FileList box
        /// </summary>
        private void DeleteSelectedSourceFiles()
        {
            if (folderFileListBox.SelectedIndices.Count > 0)
            {
                Log.Debug("Delete Operation Started");

                // The selection is copied first because removing an item changes SelectedItems
                // while it is being enumerated.
                var itemsToRemove = new ArrayList();

                itemsToRemove.AddRange(folderFileListBox.SelectedItems);

                foreach (var itemToRemove in itemsToRemove)
                {
                    folderFileListBox.Items.Remove(itemToRemove);
                }

                Log.Debug(itemsToRemove.Count.ToString(CultureInfo.InvariantCulture) +
                          " items deleted");

                fileCountLabel.Text = folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture);

            }
        }

        /// <summary>
        /// remove the input and output filesnames from the handbrake command line parameters
        /// </summary>
        private void RemoveInputOutputDir()
        {
            // Removes the first two double-quoted spans, which are the file names of a pasted
            // command, and leaves the flags. Example: '-i "a.avi" -o "b.mp4" -f mp4' becomes '-i
            // -o  -f mp4'. A single unmatched quote is left untouched.
            string command = handBrakeCMDTextBox.Text;
            int start = 0;

            int index = command.IndexOf("\"");                       // index into the string for leading double quote
            int closingQuoteIndex = command.IndexOf("\"", index + 1);     // index into the string for trailing double quote

            if (index != -1 && closingQuoteIndex != -1)           // if we found them
            {
                command = command.Remove(index, closingQuoteIndex - index + 1);
            }

            start = command.IndexOf("\"");                       // index into the string for leading double quote
            closingQuoteIndex = command.IndexOf("\"", start + 1);     // index into the string for trailing double quote

            if (start != -1 && closingQuoteIndex != -1)           // if we found them
            {
                command = command.Remove(start, closingQuoteIndex - start + 1);
            }

            // Assigning a changed Text raises TextChanged again, and that handler calls this
            // method. The stripping therefore repeats until no quoted pair remains, so the value
            // saved as HandBrakeCMD holds no quoted text.
            handBrakeCMDTextBox.Text = command;
        }

        /// <summary>
        /// setup the handbrake presets infomation
        /// </summary>
        private void initHandbrakePresets()
        {
            Log.Debug("The Handbrake Presets are being Initialized");
            encodeLocationCheckBox.Checked = Properties.Settings.Default.UseSourceLocationForOutput;
            LoadPresetsDataSource();
        }

        /// <summary>
        /// Loads the Preset information from teh settings into the presets duing and the presets combo box
        /// </summary>
        private void LoadPresetsDataSource()
        {
            // Replaces the presets field, so any use of presets after setPresets works on the
            // freshly loaded instance.
            presets = new Presets();

            if (presets.GetMergedPresetList().Any())
            {
                try
                {
                    var bindingSource = new BindingSource { DataSource = presets.GetMergedPresetList() };

                    handbrakePresetsComboBox.DataSource = bindingSource.DataSource;
                    handbrakePresetsComboBox.DisplayMember = "Name";  // the names displayed to the user
                    handbrakePresetsComboBox.ValueMember = "Name";   // the actual value for the control

                    // The saved index can lie beyond the list after presets are deleted. The
                    // ArgumentOutOfRangeException then falls back to the first preset.
                    handbrakePresetsComboBox.SelectedIndex = Properties.Settings.Default.SelectedPreset;
                }
                catch (ArgumentOutOfRangeException)
                {
                    handbrakePresetsComboBox.SelectedIndex = 0;
                }

                Log.Debug(handbrakePresetsComboBox.Items.Count + " Presets were loaded");
            }
            else
            {
                // unable to load the presets
                Log.Error("Unable to load the Handbrake Preset Information");
                MessageBox.Show("Unable to locate the Handbrake Preset information. Try starting the Handbrake application to ensure the Defaults presets have been created ");
            }
        }

        /// <summary>
        /// Based on the mode selected, controls the determination of the action required for the operation
        /// </summary>
        private void StartEncoding()
        {
            // if merge only mode has been selected
            if (mergeOnlyOperation)
            {
                // Same dispatch as the encode button; called when the scheduled countdown ends
                // with OK.
                MergeOnlyClickOperation();
            }
            else //  otherwise we just perform the standard EncodeAndMerge action
            {
                EncodeAndMergeClickOperation();
            }
        }

        #region Event handlers

        /// <summary>
        /// Marked the button that was used to manually enter folders into the file select box
        /// The user may select multiple files via this dialog, or use the recursive checkbox to sweep up all files in the selected folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderSelectButton_Click(object sender, EventArgs e)
        {
            // Merge-only is switched off before loading, so the new list is not filtered to MP4
            // files and the next start encodes.
            Log.Debug("User selected to enter files to be converted");

            // ensure merge onlymode checkbox  is set to off
            mergeOutputCheckBox.Checked = false;

            FolderSelectFileDialog1.InitialDirectory = Properties.Settings.Default.FolderToEncode;
            // A placeholder name; CheckFileExists is off, so the dialog accepts it, and only the
            // folder of the chosen name is used.
            FolderSelectFileDialog1.FileName = "All";

            DialogResult result = FolderSelectFileDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                SetupSourceFolder(Path.GetDirectoryName(FolderSelectFileDialog1.FileName));
                Log.Debug(folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture) + " File loaded to be converted");
            }
        }

        /// <summary>
        /// On startup, setup the Source folder
        /// </summary>
        /// <param name="directory"></param>
        private void SetupSourceFolder(string directory)
        {
            // setup the source folder
            folderFileListBox.Items.Clear();
            // The folder is saved even if it turns out to be missing; the listing below then
            // throws and the error is only logged.
            folderTextBox.Text = directory;
            Properties.Settings.Default.FolderToEncode = directory;
            Properties.Settings.Default.Save();

            try
            {
                foreach (var fileType in fileTypes)
                {
                    // With a null directory the top-level scan is skipped, and DirSearch fails
                    // inside its own catch.
                    if (directory != null)
                    {
                        foreach (string file in Directory.GetFiles(directory, fileType))
                        {
                            folderFileListBox.Items.Add(file);
                        }
                    }
                }

                DirSearch(directory);

                // update the file count label
                fileCountLabel.Text = folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture);

                // update tge destination location
                UpdateDestinationLocation();
            }
            catch (Exception excpt)
            {
                Log.Error("Error Setting up the source directory : " + excpt.Message);
            }
        }

        /// <summary>
        /// perform the action required when the user selects the folder to keep encoded files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void encodeLocationButton_Click(object sender, EventArgs e)
        {
            FolderSelectFileDialog1.InitialDirectory = Properties.Settings.Default.DefaultEncodeLocation;
            FolderSelectFileDialog1.FileName = "All";

            DialogResult result = FolderSelectFileDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                string folderName = Path.GetDirectoryName(FolderSelectFileDialog1.FileName);
                encodeLocationTextBox.Text = folderName;
                Properties.Settings.Default.DefaultEncodeLocation = folderName;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Handler for the process of the user selecting the location of the Handbrake CLI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handBrakeCLIButton_Click(object sender, EventArgs e)
        {
            DialogResult result = handBrakeCLIOpenFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                handBrakeCLILocationTextBox.Text = handBrakeCLIOpenFileDialog.FileName;
                Properties.Settings.Default.HandBrakeCLILocation = handBrakeCLILocationTextBox.Text;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Perfrom the action of the user when the click the button that switches between commencing the EncodeMerge and CancelOperation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void encodeButton_Click(object sender, EventArgs e)
        {
            // if merge only mode has been selected
            if (mergeOnlyOperation)
            {
                MergeOnlyClickOperation();
            }
            else //  otherwise we just perform the standard EncodeAndMerge action
            {
                EncodeAndMergeClickOperation();
            }
        }

        /// <summary>
        /// Handler for the process of the user requesting Encode and Merge operation
        /// </summary>
        private void EncodeAndMergeClickOperation()
        {
            // Encode and merge the selected source files to the target encode location
            if (appState.Equals(ApplicationState.Idle) || appState.Equals(ApplicationState.Complete))
            {
                // clear the filenames to merge register
                filesToMerge.Clear();

                // pre flight checks, Verify that we have selected files to encode
                // check that we can find the cli
                if (!File.Exists(handBrakeCLILocationTextBox.Text))
                {
                    MessageBox.Show("Unable to find the Handbrake application");
                    return;
                }

                Log.Debug("The Encode operation has been started");

                if (validateDestSourceLocations())
                {
                    // Reset here so a cancel from the previous batch does not stop this one after
                    // its first file.
                    executionCancelled = false;
                    handbrakeTabControl.SelectedTab = handbrakeTabControl.TabPages["conversionOutputTabPage"];
                    convertionResultsTextBox.Text = "";

                    // Update GUI with progress information
                    encodeButton.Text = cancelOperationText;
                    encodeButton.BackColor = Color.Red;

                    // From here the same button cancels; the next click takes the else branch
                    // below.
                    appState = ApplicationState.Encoding;

                    // Execute the operation
                    encodeFiles();
                }
                else
                {
                    Log.Error("The Source or Destination locations validation check failed");
                    MessageBox.Show("Operation Aborted : Error with a Source or Destination Location");
                }
            }
            else
            {
                // Cancel operation
                bool merging = appState.Equals(ApplicationState.Merging);
                appState = ApplicationState.Complete;
                // Complete lets the next click start a new batch.
                Log.Debug("Batch File convertion has terminated");
                // Must be set before KillHandBrakeCLIProcess, because killing raises
                // process_exited, which would otherwise start the next file.
                executionCancelled = true;
                encodeButton.Text = startBatchOperationText;
                encodeButton.BackColor = Color.LightGreen;

                // kill the handbrakeCLI processes
                KillHandBrakeCLIProcess();
                // While merging, the tracked process is MP4Box, which reads the outputs: stop it.
                if (merging && !process.HasExited) process.Kill();
            }
        }

        /// <summary>
        /// Handler for operations where the user has elected to perform a Merge Only operation
        /// </summary>
        private void MergeOnlyClickOperation()
        {

            // In Encoding or Merging state a click does nothing here; merge-only mode has no
            // cancel branch.
            Log.Debug("Merge only operation selected");

            if (appState.Equals(ApplicationState.Idle) || appState.Equals(ApplicationState.Complete))
            {
                if (validateDestSourceLocations())
                {
                    // setup list of files to merge
                    Log.Debug("Create the list of files to be merged");

                    // Only names ending in lower-case ".mp4" are taken, in list order; the
                    // EndsWith test is case-sensitive.
                    setupMergeFileList();

                    if (filesToMerge.Count > 0)
                    {
                        // we have a list, start the operation
                        Log.Debug("Merge Operation Started, " + filesToMerge.Count.ToString(CultureInfo.InvariantCulture) +
                                  " files to be merged");

                        handbrakeTabControl.SelectedTab = handbrakeTabControl.TabPages["conversionOutputTabPage"];
                        convertionResultsTextBox.Text = "";

                        // Update GUI with progress information
                        encodeButton.Text = cancelOperationText;
                        encodeButton.BackColor = Color.Red;

                        appState = ApplicationState.Merging;

                        // clear file list render
                        folderFileListBox.Items.Clear();
                        fileCountLabel.Text = "0";

                        // start the merge
                        mergeFiles();
                    }
                    else
                    {
                        Log.Error("There are no files in the list to be merged, operation terminated");
                        MessageBox.Show("There are no MP4 files available to merge");
                    }
                }
                else
                {
                    Log.Error("The Source or Destination locations validation check failed");
                    MessageBox.Show("Operation Aborted : Error with a Source or Destination Location");
                }
            }
        }

        /// <summary>
        /// Setup the filelist with what we are currently shwing in the listbox for when merging capabilities has been selected
        /// </summary>
        private void setupMergeFileList()
        {
            // clear existing files from list
            filesToMerge.Clear();

            // add the selected mp4 files to merge operation to the files to merge list
            foreach (string filename in folderFileListBox.Items.Cast<string>().Where(filename => filename.EndsWith(".mp4")))
            {
                filesToMerge.Add(filename);
            }
        }

        /// <summary>
        /// handle the operation of pressing the delete file button form the file attribute panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileRemoveButton_Click(object sender, EventArgs e)
        {
            DeleteSelectedSourceFiles();
        }

        /// <summary>
        /// handler for the actions required when the user selects to move up an item in the source file list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileUpButton_Click(object sender, EventArgs e)
        {
            if (folderFileListBox.SelectedIndex == -1 || folderFileListBox.SelectedIndex == 0)        // -1 indicates nothing is selected
            {
                return; // do nothing as we have nothing selected or we have nothing above this item in the list
            }

            // The list allows extended selection, so a multiple selection is refused rather than
            // moving only one item.
            if (folderFileListBox.SelectedIndices.Count > 1)
            {
                Log.Info("Move of multiple items not supported");
                MessageBox.Show("Move of multiple items not supported");
                return;
            }

            // perfrom swap operation
            object itemAtPos = folderFileListBox.Items[folderFileListBox.SelectedIndex];
            object itemAbove = folderFileListBox.Items[folderFileListBox.SelectedIndex - 1];

            folderFileListBox.Items[folderFileListBox.SelectedIndex] = itemAbove;
            folderFileListBox.Items[folderFileListBox.SelectedIndex - 1] = itemAtPos;

            int index = folderFileListBox.SelectedIndex - 1;

            // Cleared first so that only the moved item ends up selected in this multi-select
            // list, and repeated clicks keep moving it.
            folderFileListBox.ClearSelected();
            folderFileListBox.SelectedIndex = index;

            Log.Debug("User chose to move an item up in the Source view Box");
        }

        /// <summary>
        /// handler for the actions required when the user selects to move down an item in the source file list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileDownButton_Click(object sender, EventArgs e)
        {
            if (folderFileListBox.SelectedIndex == -1 || folderFileListBox.SelectedIndex == (folderFileListBox.Items.Count - 1))        // -1 indicates nothing is selected
            {
                return; // do nothing as we have nothing selected or we have nothing belowthis item in the list
            }

            // Same rules as moving up, with the last item as the boundary.
            if (folderFileListBox.SelectedIndices.Count > 1)
            {
                Log.Info("Move of multiple items not supported");
                MessageBox.Show("Move of multiple items not supported");
                return;
            }

            // perfrom swap operation
            object itemAtPos = folderFileListBox.Items[folderFileListBox.SelectedIndex];
            object itemBelow = folderFileListBox.Items[folderFileListBox.SelectedIndex + 1];

            folderFileListBox.Items[folderFileListBox.SelectedIndex] = itemBelow;
            folderFileListBox.Items[folderFileListBox.SelectedIndex + 1] = itemAtPos;
            int index = folderFileListBox.SelectedIndex + 1;

            folderFileListBox.ClearSelected();
            folderFileListBox.SelectedIndex = index;

            Log.Debug("User chose to move an item down in the Source view Box");
        }

        /// <summary>
        /// handler for the process of the user hitting the return key when entering a value in the encode location text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void encodeLocationTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                encodeToLocationEntered();
            }
        }

        /// <summary>
        /// Handler for the process of the user hitting the return key when editing HandBrakeCMD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handBrakeCMDTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RemoveInputOutputDir();
            }
        }

        /// <summary>
        /// Handle the action of the user changing the recursion status of file selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderRecursiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.IncludeSubs = folderRecursiveCheckBox.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Event handler for the folder text field enter key event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char chrCheck = e.KeyChar;

            // Marking Enter as handled stops the single-line box from beeping; the KeyDown handler
            // does the actual work.
            if (chrCheck != '\r') return;
            e.Handled = true;
        }

        /// <summary>
        /// Event handler for the encode location text box enter key event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void encodeLocationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char chrCheck = e.KeyChar;

            if (chrCheck != '\r') return;
            e.Handled = true;
        }

        /// <summary>
        /// Event handler for the Handbrake CMD textbox when the user hits enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handBrakeCMDTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char chrCheck = e.KeyChar;

            if (chrCheck != '\r') return;

            e.Handled = true;
        }

        /// <summary>
        /// Event handler for the process of the user leaving the file access folder entry text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderTextBox_Leave(object sender, EventArgs e)
        {
            encodeFromFolderEntered();
        }

        /// <summary>
        /// Event handler for the process of loading the hand brake batch application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handBrakeBatchEncoder_Load(object sender, EventArgs e)
        {
            initHandbrakePresets();
        }

        /// <summary>
        /// Event handler for the process of the user selecting a different Handbrake preset
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handbrakePresetsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Preset selectedPreset = (Preset)handbrakePresetsComboBox.SelectedItem;

            // Binding the data source and restoring the saved index during Load raise this event
            // too. The index is only saved after Shown, so those startup changes do not overwrite
            // the setting.
            if (isShown)
            {
                Properties.Settings.Default.SelectedPreset = handbrakePresetsComboBox.SelectedIndex;
                Properties.Settings.Default.Save();
            }

            if (selectedPreset != null)
            {

                handBrakeCMDTextBox.Clear();
                // Setting the text raises TextChanged, which strips quoted file names and saves
                // the command as HandBrakeCMD.
                handBrakeCMDTextBox.Text = selectedPreset.Query;

                Log.Debug("User has selected the preset : " + selectedPreset.Name);
            }
            else // we have a preset not found scenario
            {
                handBrakeCMDTextBox.Clear();
                handBrakeCMDTextBox.Text = "Unable to access the requested Handbrake Presets";
            }
        }

        /// <summary>
        /// Handle the action of the user checking the status of the checkbox "use Source file for Source files"
        /// When checked, we disable the folder selection button
        /// When unchecked, we re-enable the folder selection and restore the default encode location
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void encodeLocationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDestinationLocation();
            Properties.Settings.Default.UseSourceLocationForOutput = encodeLocationCheckBox.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Update the destination location
        /// </summary>
        private void UpdateDestinationLocation()
        {
            // With the option on, the location box shows the first file's folder and editing is
            // disabled; an empty list leaves the text as it was. With it off, the saved default
            // location is restored and editing is enabled.
            if (encodeLocationCheckBox.Checked)
            {
                if (folderFileListBox.Items.Count > 0)
                {
                    FileInfo fileInfo = new FileInfo((string)folderFileListBox.Items[0]);

                    encodeLocationTextBox.Text = fileInfo.DirectoryName;

                }
                encodeLocationButton.Enabled = false;
                encodeLocationTextBox.Enabled = false;
            }
            else
            {
                encodeLocationTextBox.Text = Properties.Settings.Default.DefaultEncodeLocation;
                encodeLocationButton.Enabled = true;
                encodeLocationTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Event handling for key down on the folder selection filename property (file skipping)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderFileListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                encodeToLocationEntered();
            }

            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedSourceFiles();
            }
        }

        /// <summary>
        /// event handler for when the encode from location key is used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                encodeFromFolderEntered();
            }
        }

        /// <summary>
        /// Event handler for changes to the Handbrake CMD text, strips the file parameters and stores the command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handBrakeCMDTextBox_TextChanged(object sender, EventArgs e)
        {
            RemoveInputOutputDir();
            Properties.Settings.Default.HandBrakeCMD = handBrakeCMDTextBox.Text;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Event handler for the process of the user leaving the encode location text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void encodeLocationTextBox_Leave(object sender, EventArgs e)
        {
            encodeToLocationEntered();
        }

        /// <summary>
        /// Save the current preset, a default preset is saved as a new custom preset under a name chosen by the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createNewPresetButton_Click(object sender, EventArgs e)
        {
            Log.Debug("The user has selected to save the current preset");

            // A default preset is never overwritten. Saving one asks for a new name and stores a
            // custom copy, and cancelling that dialog saves nothing. A custom preset is saved
            // under its own name.
            Preset preset = new Preset();
            Presets.PresetType presetType = presets.GetPresetType(((Preset)handbrakePresetsComboBox.SelectedItem).Name);

            if (presetType.Equals(Presets.PresetType.Default))
            {
                SavePreset savePreset = new SavePreset();

                if (savePreset.ShowDialog() == DialogResult.OK)
                {
                    preset.Name = savePreset.NewName;
                }
                else
                {
                    return;
                }
            }
            else
            {
                preset.Name = ((Preset)handbrakePresetsComboBox.SelectedItem).Name;
            }

            preset.Query = handBrakeCMDTextBox.Text;

            // update the user custom configured preset file
            presets.AddPreset(Presets.PresetType.Custom, preset);

            // setPresets replaces the presets field, so the index lookup and ExportPresets below
            // run on the reloaded instance.
            setPresets();

            handbrakePresetsComboBox.SelectedIndex = presets.GetIndexInMergedPresetList(preset.Name);
            presets.ExportPresets();
        }

        /// <summary>
        /// Clone the existing custom preset, after displaying the save preset form to the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloneButton_Click(object sender, EventArgs e)
        {
            Log.Debug("The user has selected to clone the current Preset");

            Preset preset = new Preset();

            SavePreset savePreset = new SavePreset();

            if (savePreset.ShowDialog() == DialogResult.OK)
            {
                preset.Name = savePreset.NewName;
                preset.Query = handBrakeCMDTextBox.Text;

                // update the user custom configured preset file
                presets.AddPreset(Presets.PresetType.Custom, preset);

                setPresets();

                handbrakePresetsComboBox.SelectedIndex = presets.GetIndexInMergedPresetList(preset.Name);
                presets.ExportPresets();
            }
        }

        /// <summary>
        /// Delete the selected custom preset
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deletePresetButton_Click(object sender, EventArgs e)
        {
            // Only custom presets can be removed; after the reload, the first preset is selected.
            Presets.PresetType p = presets.GetPresetType(((Preset)handbrakePresetsComboBox.SelectedItem).Name);

            if (p.Equals(Presets.PresetType.Default))
            {
                Log.Info("It is only possible to delete Custom Presets");
                MessageBox.Show("It is only possible to delete Custom Presets");
                return;
            }

            presets.RemovePresetByName(Presets.PresetType.Custom, ((Preset)handbrakePresetsComboBox.SelectedItem).Name);

            setPresets();
            handbrakePresetsComboBox.SelectedIndex = 0;
            presets.ExportPresets();
        }

        /// <summary>
        /// Shown follows Load, so from here on preset changes come from the user and are saved.
        /// </summary>
        private void handBrakeBatchEncoder_Shown(object sender, EventArgs e)
        {
            isShown = true;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs even when idle, so exiting always appends the cancel message and looks for
            // HandBrakeCLI processes. As on cancel, executionCancelled is set first so that the
            // killed CLI does not start the next file.
            executionCancelled = true;
            // The killed process's last output lines would otherwise reach the closed window.
            if (process != null) process.OutputDataReceived -= InterProcOutputHandler;
            KillHandBrakeCLIProcess();
            Close();
        }

        private void handBrakeBatchEncoder_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.Debug("Handbrake Batch is closing");
        }

        /// <summary>
        /// Checking merge-only removes non-MP4 entries and any earlier MergedOutput.mp4 from the
        /// list. Unchecking does not bring them back, and the ".mp4" test is case-sensitive.
        /// </summary>
        private void mergeOutputCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            mergeOnlyOperation = mergeOutputCheckBox.Checked;

            // then we need to enable the merge only mode
            if (mergeOnlyOperation)
            {
                // filter the files that are not mp4 extensions from the file list
                var fileToMergeList = new List<string>();

                foreach (string filename in folderFileListBox.Items)
                {
                    if (filename.EndsWith(".mp4") && !filename.Contains("MergedOutput.mp4"))
                    {
                        fileToMergeList.Add(filename);
                    }
                }

                folderFileListBox.Items.Clear();
                folderFileListBox.Items.AddRange(fileToMergeList.ToArray());

                fileCountLabel.Text = folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void clearLogsButton_Click(object sender, EventArgs e)
        {
            convertionResultsTextBox.Clear();
        }

        /// <summary>
        /// The empty name means the invariant culture. The culture is only applied in the
        /// constructor, hence the restart message.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            germanToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Language = "";
            Properties.Settings.Default.Save();

            MessageBox.Show("This operation requires a restart");
        }

        /// <summary>
        /// Takes effect only at the next start, when the constructor applies the culture.
        /// </summary>
        private void germanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            englishToolStripMenuItem.Checked = false;
            Properties.Settings.Default.Language = "de-CH";
            Properties.Settings.Default.Save();

            MessageBox.Show("This operation requires a restart");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var aboutDialog = new AboutBox();
            aboutDialog.ShowDialog();
        }

        /// <summary>
        /// Checks the same preconditions as a normal start, asks for a start time, then hides the
        /// main form while the modal countdown runs. Only an OK result starts the batch, through
        /// StartEncoding so merge-only mode is honoured. Any other result just shows the form
        /// again.
        /// </summary>
        private void scheduleEncodingToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            /******************************************************
            * Checking Things
            ******************************************************/
            if (!File.Exists(handBrakeCLILocationTextBox.Text))
            {
                MessageBox.Show("Unable to find the Handbrake application.  Plese set the location before scheduling an encode time.", "Can not find HandBrake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (handBrakeCLILocationTextBox.Text == "")
                    handBrakeCLILocationTextBox.Text = "Please set the Handbrake CLI Location";
                handBrakeCLILocationTextBox.SelectAll();
                return;
            }
            if (folderFileListBox.Items.Count < 1)
            {
                MessageBox.Show("Please select files to be encoded before scheduling an encode time.", "Empty File List.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!validateDestSourceLocations())
            {
                Log.Error("The Source or Destination locations validation check failed when scheduling an encode time.");
                MessageBox.Show("Error with a Source or Destination Location Ensure these locations are correct before scheduling an encode time.", "Locations Invalid", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            /******************************************************
             * Open form to set time to start
             ******************************************************/
            var formScheduler = new FormScheduler();
            if (formScheduler.ShowDialog() == DialogResult.Cancel)
                return;

            formScheduler.Dispose();

            /******************************************************
             * If we made it this far, it's go time. Jumping to the scheduled time.
             ******************************************************/
            var countdown = new FormRunOnTimer(formScheduler.timeToStart);
            Hide();

            DialogResult = countdown.ShowDialog();

            if (DialogResult == DialogResult.OK)
            {
                Show();
                StartEncoding();
            }
            else
            {
                Show();
            }
        }
        #endregion

        /// <summary>
        /// perform the file merging operations
        /// </summary>
        private void mergeFiles()
        {
            // Writes MergedOutput.mp4 into the folder of the first file to merge, replacing any
            // earlier one. It runs MP4Box from the MP4Box folder under the current directory.
            // filesToMerge must not be empty, because First() throws on an empty list.
            AppendTextInResultsBox(convertionResultsTextBox, "Merge feature is possible thanks to the user of the MP3Box Utility" + Environment.NewLine);
            AppendTextInResultsBox(convertionResultsTextBox, "The Merge operation has been started" + Environment.NewLine);

            // create the outputFile merge target name
            var fileInformation = new FileInfo(filesToMerge.First());
            // mergeOutputCheckBox_CheckedChanged drops names containing MergedOutput.mp4, so an
            // earlier result is not fed back into a merge-only run.
            var outputFilename = Path.Combine(fileInformation.DirectoryName, "MergedOutput.mp4");

            if (File.Exists(outputFilename))
            {
                File.Delete(outputFilename);
            }

            string arguments = createMergeCommand(outputFilename);

            // The tool path is resolved against the working directory, not the executable's
            // folder.
            executeMergeTask(Environment.CurrentDirectory + "\\MP4Box\\MP4Box.exe", arguments);
        }

        /// <summary>
        /// excutes the merge taks command
        /// </summary>
        /// <param name="applicationName"></param>
        /// <param name="arguments"></param>
        private void executeMergeTask(string applicationName, string arguments)
        {
            Log.Debug("merge Command : " + applicationName + " " + arguments);

            // update application progress status counter
            appState = ApplicationState.Merging;

            // Standard output is redirected so MP4Box messages reach the results box.
            // BeginOutputReadLine needs RedirectStandardOutput with UseShellExecute false.
            var startInfo = new ProcessStartInfo
            {
                FileName = applicationName,
                Arguments = arguments,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };

            process = Process.Start(startInfo);

            if (process != null)
            {
                // Exited is only raised with EnableRaisingEvents set; mergeProcess_exited then
                // resets the button and the state.
                process.EnableRaisingEvents = true;
                process.Exited += mergeProcess_exited;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.OutputDataReceived += InterProcOutputHandler;
                process.BeginOutputReadLine();
            }
        }

        /// <summary>
        /// This function is used as a callback from the execution of the merge process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mergeProcess_exited(object sender, EventArgs e)
        {
            // clean up 
            AppendTextInResultsBox(convertionResultsTextBox, "Conversion operation is complete" + Environment.NewLine);
            // Runs on a thread-pool thread, so the button is updated through EncodeButtonStatus,
            // which invokes onto the UI thread.
            EncodeButtonStatus(encodeButton, startBatchOperationText);
            // Complete lets the next click start a new operation.
            appState = ApplicationState.Complete;
        }

        /// <summary>
        /// Create the media merge command
        /// </summary>
        /// <param name="outputFilename"></param>
        /// <returns></returns>
        private string createMergeCommand(string outputFilename)
        {
            // Files are concatenated in filesToMerge order. Example with "a.mp4" and "b.mp4": '
            // -force-cat -nodrop -cat "a.mp4" -cat "b.mp4" -new "D:\out\MergedOutput.mp4"'.
            string arguments = filesToMerge.Aggregate(" -force-cat -nodrop", (current, s) => current + (" -cat \"" + s + "\""));
            arguments = arguments + " -new \"" + outputFilename + "\"";
            return arguments;
        }

        /// <summary>
        /// Encodes the files from the Source list box, then merges the encodede files afterwards
        /// </summary>
        private void encodeFiles()
        {
            // One step of the batch loop: it starts the CLI for the head of the list and returns.
            // process_exited calls back here when that process ends. The merge checkbox is only
            // logged here.
            Log.Debug("Enclode Operation in process, " + folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture) + " files to transfer");

            // if there are items in the list to convert
            if (folderFileListBox.Items.Count > 0)
            {
                Log.Debug("Converting file : " + folderFileListBox.Items[0]);
                Log.Debug("Merge to single output file status : " + mergeOutputCheckBox.Checked.ToString(CultureInfo.InvariantCulture));

                string handbrake = CreateHandbrakeParameterString();

                ExecuteEncodeTask(handbrake);
            }
            // encoding is complete, merge the output
            else
            {
                // The list is empty, so the collected outputs are merged. filesToMerge holds at
                // least one entry because encoding only starts after validateDestSourceLocations
                // found a non-empty list, and mergeFiles reads its first entry.
                mergeFiles();
            }
        }

        /// <summary>
        /// Set the GUI status encode and merge
        /// </summary>
        /// <param name="button"></param>
        /// <param name="text"></param>
        private void EncodeButtonStatus(Button button, string text)
        {
            // Callable from any thread; off the UI thread it re-invokes itself synchronously.
            if (InvokeRequired)
                Invoke(new Action<Button, string>(EncodeButtonStatus), encodeButton, text);
            else
            {
                encodeButton.Text = text;
                encodeButton.BackColor = text.Equals(startBatchOperationText) ? Color.LightGreen : Color.Red;
            }
        }

        /// <summary>
        /// Create the handbrake CLI parameter string, based on the external value of handbrake CMD and the source filename
        /// </summary>
        /// <returns></returns>

        private string CreateHandbrakeParameterString()
        {
            // format destination filename to format specified by the handbrake command
            var sourceFilename = folderFileListBox.Items[0].ToString(); 

            // Builds the CLI arguments for the head of the list and consumes that entry. The
            // source is always item 0, which is removed before returning. Its output path is
            // stored in destination and appended to filesToMerge. With the source-location box
            // checked, the output sits beside the source and only the extension changes; an
            // output that would be the source itself gets "_encoded" added to its name.
            if (encodeLocationCheckBox.Checked)
            {
                destination = sourceFilename;
            }
            else
            {
                // The substring starts at the last directory separator, so it keeps the separator.
                // That is why encodeToLocationEntered strips a trailing backslash. Example:
                // "C:\in\clip.avi" with "D:\out" gives "D:\out\clip.avi".
                destination = encodeLocationTextBox.Text + sourceFilename.Substring(sourceFilename.LastIndexOf(Path.DirectorySeparatorChar), sourceFilename.Length - sourceFilename.LastIndexOf(Path.DirectorySeparatorChar));
            }

            // After the first file this runs from process_exited on a thread-pool thread, so the
            // removal is marshalled to the UI thread. Removing item 0 is what advances the batch;
            // encodeFiles stops only when the list is empty.
            if (folderFileListBox.InvokeRequired)
            {
                Invoke(new RemoveListItemCallBack(RemoveListItem));
            }
            else
                RemoveListItem();

            // Drops the source extension; the new one comes from the command's -f value.
            // "D:\out\clip.avi" becomes "D:\out\clip".
            destination = destination.Substring(0, destination.LastIndexOf("."));

            int start = 0;

            string outputExtension = handBrakeCMDTextBox.Text;                  // extract output filename extension from handbrakeCMD
            // Without -f the CLI writes its default container, MP4.
            if (!outputExtension.Contains("-f ")) outputExtension = "-f mp4";
            // The format is the text after "-f " up to the next dash, with spaces removed.
            // Example: "-f mp4 -e x264" gives index 3 and the next dash at 7, so Substring(3, 4)
            // is "mp4 " and the result is ".mp4". With no later dash, the rest of the command is
            // taken.
            int index = outputExtension.IndexOf("-f ") + 3;
            start = outputExtension.IndexOf("-", index + 1);

            if (start == -1) start = outputExtension.Length;

            outputExtension = "." + outputExtension.Substring(index, start - index);
            outputExtension = outputExtension.Replace(" ", "");
            if (string.Equals(destination + outputExtension, sourceFilename, StringComparison.OrdinalIgnoreCase))
                destination = destination + "_encoded";
            destination = destination + outputExtension;

            // delete destination file if it exists
            if (File.Exists(destination))
            {
                // An output left by an earlier run is deleted before the CLI writes to the same
                // path.
                Log.Debug("Delete destination file if it exists");
                File.Delete(destination);
            }

            // Outputs are recorded in encode order, which is list order, and mergeFiles
            // concatenates them in that order.
            filesToMerge.Add(destination);

            // The -i and -o arguments are built here, which is why the stored command must not
            // carry quoted file names. Example: ' -i "C:\in\clip.avi" -o "D:\out\clip.mp4" -f mp4
            // -e x264'.
            string fileParams = " -i " + '"' + sourceFilename + '"' + " -o " + '"' + destination + '"';

            fileParams = fileParams + " " + handBrakeCMDTextBox.Text;

            return fileParams;
        }
        /// <summary>
        /// Executes the handbrakeCLI with the handbrake parameters, GUI progress updates will be handled by an InterProOutput handler
        /// </summary>
        /// <param name="handbrake"></param>
        private void ExecuteEncodeTask(string handbrake)
        {
            Log.Debug("handbrake Command : " + handBrakeCLILocationTextBox.Text + " " + handbrake);

            var startInfo = new ProcessStartInfo
            {
                FileName = handBrakeCLILocationTextBox.Text.Trim(),
                Arguments = handbrake,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };

            process = Process.Start(startInfo);
            if (process != null)
            {
                // Without EnableRaisingEvents, process_exited never fires and the batch stops
                // after the first file.
                process.EnableRaisingEvents = true;
                process.Exited += process_exited;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.OutputDataReceived += InterProcOutputHandler;
                process.BeginOutputReadLine();
            }
        }
        /// <summary>
        /// This function is used as a callback from the execution of an instance of HandbrakeCLI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void process_exited(object sender, EventArgs e)
        {
            // if the user has cliked on the cancel button, we halt the execution
            if (!executionCancelled)
            {
                // Raised on a thread-pool thread whenever the CLI ends, whether it succeeded or
                // not. The cancel path sets executionCancelled before killing the process, so a
                // kill does not start the next file.
                encodeFiles();
            }
        }

        /// <summary>
        /// Add text to the results box.
        /// </summary>
        /// <param name="box"></param>
        /// <param name="text"></param>

        private void AppendTextInResultsBox(TextBox box, string text)
        {
            // Called from process output and exit events on worker threads. Invoke runs the append
            // on the UI thread and blocks until it is done. Each line gets a local-time prefix.
            if (InvokeRequired)
                Invoke(new Action<TextBox, string>(AppendTextInResultsBox), convertionResultsTextBox, text);
            else
                box.AppendText(DateTime.Now.ToLocalTime().ToLongTimeString() + " : " + text);
        }

        /// <summary>
        /// Asynchronous event handler for HandbrakeCLI updates
        /// </summary>
        /// <param name="sendingProcess"></param>
        /// <param name="outLine"></param>
        private void InterProcOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Lines are tagged with destination, the output path of the most recently started
            // file. At end of stream Data is null, and only the tag is appended.
            AppendTextInResultsBox(convertionResultsTextBox, destination + " : " + outLine.Data + Environment.NewLine);
        }

        /// <summary>
        /// Kill the HandBrake CLI Operation 
        /// </summary>
        private void KillHandBrakeCLIProcess()
        {
            // kill all instances of the handbrakeCLI executable
            var processArray = Process.GetProcesses();

            // Matches by process name, so every HandBrakeCLI running on the machine is killed,
            // including ones this tool did not start.
            bool killed = false;
            foreach (var p in processArray)
            {
                if (p.ProcessName == "HandBrakeCLI")
                {
                    p.Kill();
                    killed = true;
                }
            }
            AppendTextInResultsBox(convertionResultsTextBox, "Operation Cancelled By User" + Environment.NewLine);

            // attempt to clean up file assets that were not used; only a killed CLI leaves one
            for (int i = 0; killed && i < 5; i++)
            {
                // Deletes the partly written output. A delete that throws, for instance while the
                // file is still open, is retried up to five times, one second apart. The loop ends
                // after the first successful delete.
                try
                {
                    // On some machines the Handbrake operation can be asynchronous 
                    // on maximum therads by Handbrake. this allows the operation to be retried 5 times
                    if (File.Exists(destination))
                    {
                        File.Delete(destination);
                        Thread.Sleep(1000);
                        break;
                    }
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                }
            }

        }

        private delegate void RemoveListItemCallBack();

        private void folderFileListBox_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Dropped folders fail the File.Exists test and are skipped. Files are appended to the end
        /// of the list without the supported-type filter.
        /// </summary>
        private void folderFileListBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var items = (String[])e.Data.GetData(DataFormats.FileDrop);
                var listItems = new ArrayList();                                // to filter out any directories that may be selected
                foreach (var selectedFile in items)
                {
                    if (File.Exists(selectedFile))
                    {
                        listItems.Add(selectedFile);
                    }
                }

                folderFileListBox.Items.AddRange(listItems.ToArray());
                fileCountLabel.Text = folderFileListBox.Items.Count.ToString(CultureInfo.InvariantCulture);
            }
        }
        
    }
}
