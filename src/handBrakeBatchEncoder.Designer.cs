namespace HandBrake_Encoder
{
    partial class handBrakeBatchEncoder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(handBrakeBatchEncoder));
            this.folderSelectButton = new System.Windows.Forms.Button();
            this.encodeButton = new System.Windows.Forms.Button();
            this.encodeLocationButton = new System.Windows.Forms.Button();
            this.folderRecursiveCheckBox = new System.Windows.Forms.CheckBox();
            this.folderFileListBox = new System.Windows.Forms.ListBox();
            this.folderTextBox = new System.Windows.Forms.TextBox();
            this.encodeLocationTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mergeOutputCheckBox = new System.Windows.Forms.CheckBox();
            this.fileCountLabel = new System.Windows.Forms.Label();
            this.encodeLocationCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.fileDownButton = new System.Windows.Forms.Button();
            this.fileUpButton = new System.Windows.Forms.Button();
            this.fileRemoveButton = new System.Windows.Forms.Button();
            this.presetsLabel = new System.Windows.Forms.Label();
            this.handbrakePresetsComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.deletePresetButton = new System.Windows.Forms.Button();
            this.clonePresetButton = new System.Windows.Forms.Button();
            this.createNewPresetButton = new System.Windows.Forms.Button();
            this.handBrakeCMDTextBox = new System.Windows.Forms.TextBox();
            this.handBrakeCLIButton = new System.Windows.Forms.Button();
            this.handBrakeCLILocationTextBox = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.encodeFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.handBrakeCLIOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.FolderSelectFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.handbrakeTabControl = new System.Windows.Forms.TabControl();
            this.handbrakeConfig = new System.Windows.Forms.TabPage();
            this.conversionOutputTabPage = new System.Windows.Forms.TabPage();
            this.clearLogsButton = new System.Windows.Forms.Button();
            this.convertionResultsTextBox = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schedulerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleEncodingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.handbrakeTabControl.SuspendLayout();
            this.handbrakeConfig.SuspendLayout();
            this.conversionOutputTabPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderSelectButton
            // 
            resources.ApplyResources(this.folderSelectButton, "folderSelectButton");
            this.folderSelectButton.Name = "folderSelectButton";
            this.folderSelectButton.UseVisualStyleBackColor = true;
            this.folderSelectButton.Click += new System.EventHandler(this.folderSelectButton_Click);
            // 
            // encodeButton
            // 
            this.encodeButton.BackColor = System.Drawing.Color.LightGreen;
            resources.ApplyResources(this.encodeButton, "encodeButton");
            this.encodeButton.Name = "encodeButton";
            this.toolTip.SetToolTip(this.encodeButton, resources.GetString("encodeButton.ToolTip"));
            this.encodeButton.UseVisualStyleBackColor = false;
            this.encodeButton.Click += new System.EventHandler(this.encodeButton_Click);
            // 
            // encodeLocationButton
            // 
            resources.ApplyResources(this.encodeLocationButton, "encodeLocationButton");
            this.encodeLocationButton.Name = "encodeLocationButton";
            this.toolTip.SetToolTip(this.encodeLocationButton, resources.GetString("encodeLocationButton.ToolTip"));
            this.encodeLocationButton.UseVisualStyleBackColor = true;
            this.encodeLocationButton.Click += new System.EventHandler(this.encodeLocationButton_Click);
            // 
            // folderRecursiveCheckBox
            // 
            resources.ApplyResources(this.folderRecursiveCheckBox, "folderRecursiveCheckBox");
            this.folderRecursiveCheckBox.Name = "folderRecursiveCheckBox";
            this.folderRecursiveCheckBox.UseVisualStyleBackColor = true;
            this.folderRecursiveCheckBox.CheckedChanged += new System.EventHandler(this.folderRecursiveCheckBox_CheckedChanged);
            // 
            // folderFileListBox
            // 
            this.folderFileListBox.AllowDrop = true;
            this.folderFileListBox.FormattingEnabled = true;
            resources.ApplyResources(this.folderFileListBox, "folderFileListBox");
            this.folderFileListBox.Name = "folderFileListBox";
            this.folderFileListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.folderFileListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.folderFileListBox_DragDrop);
            this.folderFileListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.folderFileListBox_DragEnter);
            this.folderFileListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.folderFileListBox_KeyDown);
            // 
            // folderTextBox
            // 
            resources.ApplyResources(this.folderTextBox, "folderTextBox");
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.folderTextBox_KeyDown);
            this.folderTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.folderTextBox_KeyPress);
            this.folderTextBox.Leave += new System.EventHandler(this.folderTextBox_Leave);
            // 
            // encodeLocationTextBox
            // 
            resources.ApplyResources(this.encodeLocationTextBox, "encodeLocationTextBox");
            this.encodeLocationTextBox.Name = "encodeLocationTextBox";
            this.encodeLocationTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.encodeLocationTextBox_KeyDown);
            this.encodeLocationTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.encodeLocationTextBox_KeyPress);
            this.encodeLocationTextBox.Leave += new System.EventHandler(this.encodeLocationTextBox_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mergeOutputCheckBox);
            this.groupBox1.Controls.Add(this.fileCountLabel);
            this.groupBox1.Controls.Add(this.encodeLocationButton);
            this.groupBox1.Controls.Add(this.encodeButton);
            this.groupBox1.Controls.Add(this.encodeLocationCheckBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.fileDownButton);
            this.groupBox1.Controls.Add(this.fileUpButton);
            this.groupBox1.Controls.Add(this.fileRemoveButton);
            this.groupBox1.Controls.Add(this.folderFileListBox);
            this.groupBox1.Controls.Add(this.encodeLocationTextBox);
            this.groupBox1.Controls.Add(this.folderSelectButton);
            this.groupBox1.Controls.Add(this.folderTextBox);
            this.groupBox1.Controls.Add(this.folderRecursiveCheckBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mergeOutputCheckBox
            // 
            resources.ApplyResources(this.mergeOutputCheckBox, "mergeOutputCheckBox");
            this.mergeOutputCheckBox.Name = "mergeOutputCheckBox";
            this.mergeOutputCheckBox.UseVisualStyleBackColor = true;
            this.mergeOutputCheckBox.CheckedChanged += new System.EventHandler(this.mergeOutputCheckBox_CheckedChanged);
            // 
            // fileCountLabel
            // 
            resources.ApplyResources(this.fileCountLabel, "fileCountLabel");
            this.fileCountLabel.Name = "fileCountLabel";
            // 
            // encodeLocationCheckBox
            // 
            resources.ApplyResources(this.encodeLocationCheckBox, "encodeLocationCheckBox");
            this.encodeLocationCheckBox.Name = "encodeLocationCheckBox";
            this.toolTip.SetToolTip(this.encodeLocationCheckBox, resources.GetString("encodeLocationCheckBox.ToolTip"));
            this.encodeLocationCheckBox.UseVisualStyleBackColor = true;
            this.encodeLocationCheckBox.CheckedChanged += new System.EventHandler(this.encodeLocationCheckBox_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // fileDownButton
            // 
            resources.ApplyResources(this.fileDownButton, "fileDownButton");
            this.fileDownButton.Name = "fileDownButton";
            this.toolTip.SetToolTip(this.fileDownButton, resources.GetString("fileDownButton.ToolTip"));
            this.fileDownButton.UseVisualStyleBackColor = true;
            this.fileDownButton.Click += new System.EventHandler(this.fileDownButton_Click);
            // 
            // fileUpButton
            // 
            resources.ApplyResources(this.fileUpButton, "fileUpButton");
            this.fileUpButton.Name = "fileUpButton";
            this.toolTip.SetToolTip(this.fileUpButton, resources.GetString("fileUpButton.ToolTip"));
            this.fileUpButton.UseVisualStyleBackColor = true;
            this.fileUpButton.Click += new System.EventHandler(this.fileUpButton_Click);
            // 
            // fileRemoveButton
            // 
            resources.ApplyResources(this.fileRemoveButton, "fileRemoveButton");
            this.fileRemoveButton.Name = "fileRemoveButton";
            this.fileRemoveButton.UseVisualStyleBackColor = true;
            this.fileRemoveButton.Click += new System.EventHandler(this.fileRemoveButton_Click);
            // 
            // presetsLabel
            // 
            resources.ApplyResources(this.presetsLabel, "presetsLabel");
            this.presetsLabel.Name = "presetsLabel";
            // 
            // handbrakePresetsComboBox
            // 
            this.handbrakePresetsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.handbrakePresetsComboBox, "handbrakePresetsComboBox");
            this.handbrakePresetsComboBox.Name = "handbrakePresetsComboBox";
            this.handbrakePresetsComboBox.SelectedIndexChanged += new System.EventHandler(this.handbrakePresetsComboBox_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.presetsLabel);
            this.groupBox2.Controls.Add(this.handbrakePresetsComboBox);
            this.groupBox2.Controls.Add(this.deletePresetButton);
            this.groupBox2.Controls.Add(this.clonePresetButton);
            this.groupBox2.Controls.Add(this.createNewPresetButton);
            this.groupBox2.Controls.Add(this.handBrakeCMDTextBox);
            this.groupBox2.Controls.Add(this.handBrakeCLIButton);
            this.groupBox2.Controls.Add(this.handBrakeCLILocationTextBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // deletePresetButton
            // 
            resources.ApplyResources(this.deletePresetButton, "deletePresetButton");
            this.deletePresetButton.Name = "deletePresetButton";
            this.toolTip.SetToolTip(this.deletePresetButton, resources.GetString("deletePresetButton.ToolTip"));
            this.deletePresetButton.UseVisualStyleBackColor = true;
            this.deletePresetButton.Click += new System.EventHandler(this.deletePresetButton_Click);
            // 
            // clonePresetButton
            // 
            resources.ApplyResources(this.clonePresetButton, "clonePresetButton");
            this.clonePresetButton.Name = "clonePresetButton";
            this.toolTip.SetToolTip(this.clonePresetButton, resources.GetString("clonePresetButton.ToolTip"));
            this.clonePresetButton.UseVisualStyleBackColor = true;
            this.clonePresetButton.Click += new System.EventHandler(this.CloneButton_Click);
            // 
            // createNewPresetButton
            // 
            resources.ApplyResources(this.createNewPresetButton, "createNewPresetButton");
            this.createNewPresetButton.Name = "createNewPresetButton";
            this.toolTip.SetToolTip(this.createNewPresetButton, resources.GetString("createNewPresetButton.ToolTip"));
            this.createNewPresetButton.UseVisualStyleBackColor = true;
            this.createNewPresetButton.Click += new System.EventHandler(this.createNewPresetButton_Click);
            // 
            // handBrakeCMDTextBox
            // 
            resources.ApplyResources(this.handBrakeCMDTextBox, "handBrakeCMDTextBox");
            this.handBrakeCMDTextBox.Name = "handBrakeCMDTextBox";
            this.handBrakeCMDTextBox.TextChanged += new System.EventHandler(this.handBrakeCMDTextBox_TextChanged);
            this.handBrakeCMDTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.handBrakeCMDTextBox_KeyDown);
            this.handBrakeCMDTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.handBrakeCMDTextBox_KeyPress);
            // 
            // handBrakeCLIButton
            // 
            resources.ApplyResources(this.handBrakeCLIButton, "handBrakeCLIButton");
            this.handBrakeCLIButton.Name = "handBrakeCLIButton";
            this.toolTip.SetToolTip(this.handBrakeCLIButton, resources.GetString("handBrakeCLIButton.ToolTip"));
            this.handBrakeCLIButton.UseVisualStyleBackColor = true;
            this.handBrakeCLIButton.Click += new System.EventHandler(this.handBrakeCLIButton_Click);
            // 
            // handBrakeCLILocationTextBox
            // 
            resources.ApplyResources(this.handBrakeCLILocationTextBox, "handBrakeCLILocationTextBox");
            this.handBrakeCLILocationTextBox.Name = "handBrakeCLILocationTextBox";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // handBrakeCLIOpenFileDialog
            // 
            this.handBrakeCLIOpenFileDialog.FileName = "HandBrakeCLI.exe";
            // 
            // FolderSelectFileDialog1
            // 
            this.FolderSelectFileDialog1.AddExtension = false;
            this.FolderSelectFileDialog1.CheckFileExists = false;
            this.FolderSelectFileDialog1.FileName = "Folder Selection";
            this.FolderSelectFileDialog1.Multiselect = true;
            this.FolderSelectFileDialog1.ValidateNames = false;
            // 
            // handbrakeTabControl
            // 
            this.handbrakeTabControl.Controls.Add(this.handbrakeConfig);
            this.handbrakeTabControl.Controls.Add(this.conversionOutputTabPage);
            resources.ApplyResources(this.handbrakeTabControl, "handbrakeTabControl");
            this.handbrakeTabControl.Name = "handbrakeTabControl";
            this.handbrakeTabControl.SelectedIndex = 0;
            // 
            // handbrakeConfig
            // 
            this.handbrakeConfig.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.handbrakeConfig, "handbrakeConfig");
            this.handbrakeConfig.Name = "handbrakeConfig";
            this.handbrakeConfig.UseVisualStyleBackColor = true;
            // 
            // conversionOutputTabPage
            // 
            this.conversionOutputTabPage.Controls.Add(this.clearLogsButton);
            this.conversionOutputTabPage.Controls.Add(this.convertionResultsTextBox);
            resources.ApplyResources(this.conversionOutputTabPage, "conversionOutputTabPage");
            this.conversionOutputTabPage.Name = "conversionOutputTabPage";
            this.conversionOutputTabPage.UseVisualStyleBackColor = true;
            // 
            // clearLogsButton
            // 
            resources.ApplyResources(this.clearLogsButton, "clearLogsButton");
            this.clearLogsButton.Name = "clearLogsButton";
            this.toolTip.SetToolTip(this.clearLogsButton, resources.GetString("clearLogsButton.ToolTip"));
            this.clearLogsButton.UseVisualStyleBackColor = true;
            this.clearLogsButton.Click += new System.EventHandler(this.clearLogsButton_Click);
            // 
            // convertionResultsTextBox
            // 
            resources.ApplyResources(this.convertionResultsTextBox, "convertionResultsTextBox");
            this.convertionResultsTextBox.Name = "convertionResultsTextBox";
            this.toolTip.SetToolTip(this.convertionResultsTextBox, resources.GetString("convertionResultsTextBox.ToolTip"));
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.handbrakeTabControl);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.toolsToolStripMenuItem1,
            this.helpToolStripMenuItem,
            this.toolStripMenuItem1});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configToolStripMenuItem});
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.germanToolStripMenuItem});
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            resources.ApplyResources(this.configToolStripMenuItem, "configToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Checked = true;
            this.englishToolStripMenuItem.CheckOnClick = true;
            this.englishToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // germanToolStripMenuItem
            // 
            this.germanToolStripMenuItem.CheckOnClick = true;
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            resources.ApplyResources(this.germanToolStripMenuItem, "germanToolStripMenuItem");
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.germanToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schedulerToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // schedulerToolStripMenuItem
            // 
            this.schedulerToolStripMenuItem.Name = "schedulerToolStripMenuItem";
            resources.ApplyResources(this.schedulerToolStripMenuItem, "schedulerToolStripMenuItem");
            // 
            // toolsToolStripMenuItem1
            // 
            this.toolsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scheduleEncodingToolStripMenuItem1});
            this.toolsToolStripMenuItem1.Name = "toolsToolStripMenuItem1";
            resources.ApplyResources(this.toolsToolStripMenuItem1, "toolsToolStripMenuItem1");
            // 
            // scheduleEncodingToolStripMenuItem1
            // 
            this.scheduleEncodingToolStripMenuItem1.Name = "scheduleEncodingToolStripMenuItem1";
            resources.ApplyResources(this.scheduleEncodingToolStripMenuItem1, "scheduleEncodingToolStripMenuItem1");
            this.scheduleEncodingToolStripMenuItem1.Click += new System.EventHandler(this.scheduleEncodingToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // handBrakeBatchEncoder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "handBrakeBatchEncoder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.handBrakeBatchEncoder_FormClosing);
            this.Load += new System.EventHandler(this.handBrakeBatchEncoder_Load);
            this.Shown += new System.EventHandler(this.handBrakeBatchEncoder_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.handbrakeTabControl.ResumeLayout(false);
            this.handbrakeConfig.ResumeLayout(false);
            this.conversionOutputTabPage.ResumeLayout(false);
            this.conversionOutputTabPage.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button folderSelectButton;
        private System.Windows.Forms.Button encodeButton;
        private System.Windows.Forms.Button encodeLocationButton;
        private System.Windows.Forms.CheckBox folderRecursiveCheckBox;
        private System.Windows.Forms.ListBox folderFileListBox;
        private System.Windows.Forms.TextBox folderTextBox;
        private System.Windows.Forms.TextBox encodeLocationTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox handBrakeCMDTextBox;
        private System.Windows.Forms.Button handBrakeCLIButton;
        private System.Windows.Forms.TextBox handBrakeCLILocationTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.FolderBrowserDialog encodeFolderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog handBrakeCLIOpenFileDialog;
        private System.Windows.Forms.Button fileRemoveButton;
        private System.Windows.Forms.Button fileDownButton;
        private System.Windows.Forms.Button fileUpButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.OpenFileDialog FolderSelectFileDialog1;
        private System.Windows.Forms.ComboBox handbrakePresetsComboBox;
        private System.Windows.Forms.Label presetsLabel;
        private System.Windows.Forms.CheckBox encodeLocationCheckBox;
        private System.Windows.Forms.Button createNewPresetButton;
        private System.Windows.Forms.Button clonePresetButton;
        private System.Windows.Forms.Button deletePresetButton;
        private System.Windows.Forms.TabControl handbrakeTabControl;
        private System.Windows.Forms.TabPage handbrakeConfig;
        private System.Windows.Forms.TabPage conversionOutputTabPage;
        private System.Windows.Forms.TextBox convertionResultsTextBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label fileCountLabel;
        private System.Windows.Forms.CheckBox mergeOutputCheckBox;
        private System.Windows.Forms.Button clearLogsButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem schedulerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem scheduleEncodingToolStripMenuItem1;
    }
}
