namespace AlbeZo
{
    using System;
    using System.Windows.Forms;

    public partial class SaveData : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveData));
            this.destinationTextBox = new System.Windows.Forms.TextBox();
            this.SelectionGroup = new System.Windows.Forms.GroupBox();
            this.radioThisRecipient = new System.Windows.Forms.RadioButton();
            this.radioOneFilePerStore = new System.Windows.Forms.RadioButton();
            this.radioYellowFlag = new System.Windows.Forms.RadioButton();
            this.radioGreenCategory = new System.Windows.Forms.RadioButton();
            this.radioBlueCategory = new System.Windows.Forms.RadioButton();
            this.radioReminder = new System.Windows.Forms.RadioButton();
            this.radioPurpleCategory = new System.Windows.Forms.RadioButton();
            this.radioFollowUp = new System.Windows.Forms.RadioButton();
            this.radioOrangeFlag = new System.Windows.Forms.RadioButton();
            this.radioNoCategory = new System.Windows.Forms.RadioButton();
            this.destinationGroup = new System.Windows.Forms.GroupBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.destinationCaption = new System.Windows.Forms.LinkLabel();
            this.ExportButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.ExportProgress = new System.Windows.Forms.ProgressBar();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.CurrentFolderLink = new System.Windows.Forms.LinkLabel();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.folderIcons = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.dividerPanel = new System.Windows.Forms.Panel();
            this.optionsCaption = new System.Windows.Forms.LinkLabel();
            this.numberFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.filterLabel = new System.Windows.Forms.Label();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.SizeLimitBox = new System.Windows.Forms.ComboBox();
            this.sizeLimitLabel = new System.Windows.Forms.Label();
            this.DateFilterGroup = new System.Windows.Forms.GroupBox();
            this.useDateFilterCheck = new System.Windows.Forms.CheckBox();
            this.endDateLabel = new System.Windows.Forms.Label();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.statusGroup = new System.Windows.Forms.GroupBox();
            this.ProgressPanel = new System.Windows.Forms.Panel();
            this.LoadingSpinner = new MRG.Controls.UI.LoadingCircle();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.ExportOptionsList = new BrightIdeasSoftware.FastObjectListView();
            this.nameColumn = new BrightIdeasSoftware.OLVColumn();
            this.descriptionColumn = new BrightIdeasSoftware.OLVColumn();
            this.saveAsEmlCheckBox = new System.Windows.Forms.CheckBox();
            this.SelectionGroup.SuspendLayout();
            this.destinationGroup.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            this.DateFilterGroup.SuspendLayout();
            this.statusGroup.SuspendLayout();
            this.ProgressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExportOptionsList)).BeginInit();
            this.SuspendLayout();
            // 
            // destinationTextBox
            // 
            this.destinationTextBox.Enabled = false;
            this.destinationTextBox.Location = new System.Drawing.Point(11, 17);
            this.destinationTextBox.Multiline = true;
            this.destinationTextBox.Name = "txtClientSearch";
            this.destinationTextBox.Size = new System.Drawing.Size(383, 24);
            this.destinationTextBox.TabIndex = 5;
            // 
            // SelectionGroup
            // 
            this.SelectionGroup.Controls.Add(this.radioThisRecipient);
            this.SelectionGroup.Controls.Add(this.radioOneFilePerStore);
            this.SelectionGroup.Controls.Add(this.radioYellowFlag);
            this.SelectionGroup.Controls.Add(this.radioGreenCategory);
            this.SelectionGroup.Controls.Add(this.radioBlueCategory);
            this.SelectionGroup.Controls.Add(this.radioReminder);
            this.SelectionGroup.Controls.Add(this.radioPurpleCategory);
            this.SelectionGroup.Controls.Add(this.radioFollowUp);
            this.SelectionGroup.Controls.Add(this.radioOrangeFlag);
            this.SelectionGroup.Controls.Add(this.radioNoCategory);
            this.SelectionGroup.Location = new System.Drawing.Point(398, 3);
            this.SelectionGroup.Name = "gpBoxFollowFollow_up_flag";
            this.SelectionGroup.Size = new System.Drawing.Size(124, 19);
            this.SelectionGroup.TabIndex = 7;
            this.SelectionGroup.TabStop = false;
            this.SelectionGroup.Visible = false;
            this.SelectionGroup.Enter += new System.EventHandler(this.OnSelectionGroupEnter);
            // 
            // radioThisRecipient
            // 
            this.radioThisRecipient.AutoSize = true;
            this.radioThisRecipient.Location = new System.Drawing.Point(11, 110);
            this.radioThisRecipient.Name = "rbtnThisRecipient";
            this.radioThisRecipient.Size = new System.Drawing.Size(86, 17);
            this.radioThisRecipient.TabIndex = 10;
            this.radioThisRecipient.TabStop = true;
            this.radioThisRecipient.Text = "This recipient";
            this.radioThisRecipient.UseVisualStyleBackColor = true;
            this.radioThisRecipient.CheckedChanged += new System.EventHandler(this.OnThisRecipientChecked);
            // 
            // radioOneFilePerStore
            // 
            this.radioOneFilePerStore.AutoSize = true;
            this.radioOneFilePerStore.Location = new System.Drawing.Point(373, 82);
            this.radioOneFilePerStore.Name = "rbtnRed";
            this.radioOneFilePerStore.Size = new System.Drawing.Size(86, 17);
            this.radioOneFilePerStore.TabIndex = 9;
            this.radioOneFilePerStore.TabStop = true;
            this.radioOneFilePerStore.Text = "Red Category";
            this.radioOneFilePerStore.UseVisualStyleBackColor = true;
            this.radioOneFilePerStore.CheckedChanged += new System.EventHandler(this.OnOneFilePerStoreChecked);
            // 
            // radioYellowFlag
            // 
            this.radioYellowFlag.AutoSize = true;
            this.radioYellowFlag.Location = new System.Drawing.Point(186, 81);
            this.radioYellowFlag.Name = "rbtnYellow";
            this.radioYellowFlag.Size = new System.Drawing.Size(86, 17);
            this.radioYellowFlag.TabIndex = 8;
            this.radioYellowFlag.TabStop = true;
            this.radioYellowFlag.Text = "Yellow Flag";
            this.radioYellowFlag.UseVisualStyleBackColor = true;
            this.radioYellowFlag.CheckedChanged += new System.EventHandler(this.OnYellowFlagChecked);
            // 
            // radioGreenCategory
            // 
            this.radioGreenCategory.AutoSize = true;
            this.radioGreenCategory.Location = new System.Drawing.Point(11, 82);
            this.radioGreenCategory.Name = "rbtnGreen";
            this.radioGreenCategory.Size = new System.Drawing.Size(93, 17);
            this.radioGreenCategory.TabIndex = 7;
            this.radioGreenCategory.TabStop = true;
            this.radioGreenCategory.Text = "Green Category";
            this.radioGreenCategory.UseVisualStyleBackColor = true;
            this.radioGreenCategory.CheckedChanged += new System.EventHandler(this.OnGreenCategoryChecked);
            // 
            // radioBlueCategory
            // 
            this.radioBlueCategory.AutoSize = true;
            this.radioBlueCategory.Location = new System.Drawing.Point(373, 49);
            this.radioBlueCategory.Name = "rbtnBlue";
            this.radioBlueCategory.Size = new System.Drawing.Size(96, 17);
            this.radioBlueCategory.TabIndex = 6;
            this.radioBlueCategory.TabStop = true;
            this.radioBlueCategory.Text = "Blue Category";
            this.radioBlueCategory.UseVisualStyleBackColor = true;
            this.radioBlueCategory.CheckedChanged += new System.EventHandler(this.OnDefaultSelected);
            // 
            // radioReminder
            // 
            this.radioReminder.AutoSize = true;
            this.radioReminder.Location = new System.Drawing.Point(373, 22);
            this.radioReminder.Name = "rbtnReminder";
            this.radioReminder.Size = new System.Drawing.Size(94, 17);
            this.radioReminder.TabIndex = 5;
            this.radioReminder.TabStop = true;
            this.radioReminder.Text = "Orange Flag";
            this.radioReminder.UseVisualStyleBackColor = true;
            this.radioReminder.CheckedChanged += new System.EventHandler(this.OnReminderChecked);
            // 
            // radioPurpleCategory
            // 
            this.radioPurpleCategory.AutoSize = true;
            this.radioPurpleCategory.Location = new System.Drawing.Point(184, 50);
            this.radioPurpleCategory.Name = "rbtnPurple";
            this.radioPurpleCategory.Size = new System.Drawing.Size(95, 17);
            this.radioPurpleCategory.TabIndex = 4;
            this.radioPurpleCategory.TabStop = true;
            this.radioPurpleCategory.Text = "Purple Category";
            this.radioPurpleCategory.UseVisualStyleBackColor = true;
            this.radioPurpleCategory.CheckedChanged += new System.EventHandler(this.OnCalendarSelected);
            // 
            // radioFollowUp
            // 
            this.radioFollowUp.AutoSize = true;
            this.radioFollowUp.Location = new System.Drawing.Point(11, 50);
            this.radioFollowUp.Name = "rbtnFollowUp";
            this.radioFollowUp.Size = new System.Drawing.Size(89, 17);
            this.radioFollowUp.TabIndex = 3;
            this.radioFollowUp.TabStop = true;
            this.radioFollowUp.Text = "Blue Category";
            this.radioFollowUp.UseVisualStyleBackColor = true;
            this.radioFollowUp.CheckedChanged += new System.EventHandler(this.OnFollowUpChecked);
            // 
            // radioOrangeFlag
            // 
            this.radioOrangeFlag.AutoSize = true;
            this.radioOrangeFlag.Location = new System.Drawing.Point(184, 20);
            this.radioOrangeFlag.Name = "rbtnOrange";
            this.radioOrangeFlag.Size = new System.Drawing.Size(87, 17);
            this.radioOrangeFlag.TabIndex = 2;
            this.radioOrangeFlag.TabStop = true;
            this.radioOrangeFlag.Text = "Orange flag";
            this.radioOrangeFlag.UseVisualStyleBackColor = true;
            this.radioOrangeFlag.CheckedChanged += new System.EventHandler(this.OnOrangeFlagChecked);
            // 
            // radioNoCategory
            // 
            this.radioNoCategory.AutoSize = true;
            this.radioNoCategory.Checked = true;
            this.radioNoCategory.Location = new System.Drawing.Point(10, 19);
            this.radioNoCategory.Name = "rbtnNoColor";
            this.radioNoCategory.Size = new System.Drawing.Size(86, 17);
            this.radioNoCategory.TabIndex = 1;
            this.radioNoCategory.TabStop = true;
            this.radioNoCategory.Text = "No Category";
            this.radioNoCategory.UseVisualStyleBackColor = true;
            this.radioNoCategory.CheckedChanged += new System.EventHandler(this.OnFullExportSelected);
            // 
            // destinationGroup
            // 
            this.destinationGroup.Controls.Add(this.browseButton);
            this.destinationGroup.Controls.Add(this.destinationTextBox);
            this.destinationGroup.Location = new System.Drawing.Point(211, 28);
            this.destinationGroup.Name = "gpBoxFilterClient";
            this.destinationGroup.Size = new System.Drawing.Size(481, 52);
            this.destinationGroup.TabIndex = 12;
            this.destinationGroup.TabStop = false;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(400, 14);
            this.browseButton.Name = "btnApplyFilter";
            this.browseButton.Size = new System.Drawing.Size(75, 27);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "Apply";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // destinationCaption
            // 
            this.destinationCaption.AutoSize = true;
            this.destinationCaption.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.destinationCaption.Location = new System.Drawing.Point(211, 9);
            this.destinationCaption.Name = "lnlblFilterClient";
            this.destinationCaption.Size = new System.Drawing.Size(119, 13);
            this.destinationCaption.TabIndex = 13;
            ((System.Windows.Forms.Label)(this.destinationCaption)).TabStop = true;
            this.destinationCaption.Text = "Filter from client search";
            // 
            // ExportButton
            // 
            this.ExportButton.Location = new System.Drawing.Point(267, 525);
            this.ExportButton.Name = "btnSaveContinue";
            this.ExportButton.Size = new System.Drawing.Size(120, 32);
            this.ExportButton.TabIndex = 14;
            this.ExportButton.Text = "Save and continue";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.OnRunClick);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(393, 525);
            this.closeButton.Name = "btnNoSave";
            this.closeButton.Size = new System.Drawing.Size(85, 32);
            this.closeButton.TabIndex = 15;
            this.closeButton.Text = "No, thanks";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnExitConfirmClick);
            // 
            // ExportProgress
            // 
            this.ExportProgress.Location = new System.Drawing.Point(211, 494);
            this.ExportProgress.Name = "progressBar1";
            this.ExportProgress.Size = new System.Drawing.Size(484, 22);
            this.ExportProgress.TabIndex = 17;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusLabel.Location = new System.Drawing.Point(7, 58);
            this.StatusLabel.Name = "lblMessage";
            this.StatusLabel.Size = new System.Drawing.Size(470, 29);
            this.StatusLabel.TabIndex = 18;
            this.StatusLabel.Click += new System.EventHandler(this.OnStatusLabelClick);
            // 
            // CurrentFolderLink
            // 
            this.CurrentFolderLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.CurrentFolderLink.Location = new System.Drawing.Point(7, 22);
            this.CurrentFolderLink.Name = "txtSelectFolderMessage";
            this.CurrentFolderLink.Size = new System.Drawing.Size(470, 26);
            this.CurrentFolderLink.TabIndex = 19;
            ((System.Windows.Forms.Label)(this.CurrentFolderLink)).TabStop = true;
            this.CurrentFolderLink.Text = "Select folders and then click “Save and continue”";
            // 
            // folderTree
            // 
            this.folderTree.CheckBoxes = true;
            this.folderTree.FullRowSelect = true;
            this.folderTree.HideSelection = false;
            this.folderTree.ImageIndex = 0;
            this.folderTree.ImageList = this.folderIcons;
            this.folderTree.Location = new System.Drawing.Point(3, 3);
            this.folderTree.Name = "tvwFolders";
            this.folderTree.SelectedImageIndex = 0;
            this.folderTree.Size = new System.Drawing.Size(198, 558);
            this.folderTree.TabIndex = 20;
            this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnFolderTreeAfterCheck);
            // 
            // folderIcons
            // 
            this.folderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeView.ImageStream")));
            this.folderIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.folderIcons.Images.SetKeyName(0, "");
            this.folderIcons.Images.SetKeyName(1, "");
            this.folderIcons.Images.SetKeyName(2, "");
            this.folderIcons.Images.SetKeyName(3, "");
            this.folderIcons.Images.SetKeyName(4, "");
            this.folderIcons.Images.SetKeyName(5, "");
            this.folderIcons.Images.SetKeyName(6, "");
            this.folderIcons.Images.SetKeyName(7, "");
            this.folderIcons.Images.SetKeyName(8, "");
            this.folderIcons.Images.SetKeyName(9, "");
            this.folderIcons.Images.SetKeyName(10, "");
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 562);
            this.statusStrip.Name = "statusStrip1";
            this.statusStrip.Size = new System.Drawing.Size(709, 22);
            this.statusStrip.TabIndex = 21;
            this.statusStrip.Text = "statusStrip1";
            // 
            // dividerPanel
            // 
            this.dividerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dividerPanel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.dividerPanel.Location = new System.Drawing.Point(204, 0);
            this.dividerPanel.Name = "panel1";
            this.dividerPanel.Size = new System.Drawing.Size(1, 560);
            this.dividerPanel.TabIndex = 22;
            // 
            // optionsCaption
            // 
            this.optionsCaption.AutoSize = true;
            this.optionsCaption.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.optionsCaption.Location = new System.Drawing.Point(211, 94);
            this.optionsCaption.Name = "lnkSelect";
            this.optionsCaption.Size = new System.Drawing.Size(82, 13);
            this.optionsCaption.TabIndex = 23;
            ((System.Windows.Forms.Label)(this.optionsCaption)).TabStop = true;
            this.optionsCaption.Text = "Select Mailbox";
            // 
            // numberFilesCheckBox
            // 
            this.numberFilesCheckBox.AutoSize = true;
            this.numberFilesCheckBox.Location = new System.Drawing.Point(6, 0);
            this.numberFilesCheckBox.Name = "chkAllFolder";
            this.numberFilesCheckBox.Size = new System.Drawing.Size(70, 17);
            this.numberFilesCheckBox.TabIndex = 24;
            this.numberFilesCheckBox.Text = "All Folder";
            this.numberFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new System.Drawing.Point(154, 27);
            this.filterLabel.Name = "label8";
            this.filterLabel.Size = new System.Drawing.Size(22, 13);
            this.filterLabel.TabIndex = 26;
            this.filterLabel.Text = "To:";
            // 
            // OptionsGroup
            // 
            this.OptionsGroup.Controls.Add(this.SizeLimitBox);
            this.OptionsGroup.Controls.Add(this.sizeLimitLabel);
            this.OptionsGroup.Controls.Add(this.numberFilesCheckBox);
            this.OptionsGroup.Controls.Add(this.filterLabel);
            this.OptionsGroup.Location = new System.Drawing.Point(504, 259);
            this.OptionsGroup.Name = "gpBoxUserMap";
            this.OptionsGroup.Size = new System.Drawing.Size(189, 55);
            this.OptionsGroup.TabIndex = 27;
            this.OptionsGroup.TabStop = false;
            this.OptionsGroup.Visible = false;
            // 
            // SizeLimitBox
            // 
            this.SizeLimitBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SizeLimitBox.FormattingEnabled = true;
            this.SizeLimitBox.Items.AddRange(new object[] {
            "2048",
            "24:00",
            "23:00",
            "22:00",
            "21:00",
            "20:00",
            "19:00",
            "18:00",
            "17:00",
            "16:00",
            "15:00",
            "14:00",
            "13:00",
            "12:00"});
            this.SizeLimitBox.Location = new System.Drawing.Point(88, 24);
            this.SizeLimitBox.Name = "cmbMailFormat";
            this.SizeLimitBox.Size = new System.Drawing.Size(60, 21);
            this.SizeLimitBox.TabIndex = 28;
            this.SizeLimitBox.Leave += new System.EventHandler(this.ValidateSizeLimit);
            // 
            // sizeLimitLabel
            // 
            this.sizeLimitLabel.AutoSize = true;
            this.sizeLimitLabel.Location = new System.Drawing.Point(6, 27);
            this.sizeLimitLabel.Name = "lblCmbMailFormat";
            this.sizeLimitLabel.Size = new System.Drawing.Size(76, 13);
            this.sizeLimitLabel.TabIndex = 27;
            this.sizeLimitLabel.Text = "Assume time :";
            // 
            // DateFilterGroup
            // 
            this.DateFilterGroup.Controls.Add(this.useDateFilterCheck);
            this.DateFilterGroup.Controls.Add(this.endDateLabel);
            this.DateFilterGroup.Controls.Add(this.startDateLabel);
            this.DateFilterGroup.Controls.Add(this.endDatePicker);
            this.DateFilterGroup.Controls.Add(this.startDatePicker);
            this.DateFilterGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DateFilterGroup.Location = new System.Drawing.Point(212, 315);
            this.DateFilterGroup.Name = "gpBoxFilterDate";
            this.DateFilterGroup.Size = new System.Drawing.Size(483, 60);
            this.DateFilterGroup.TabIndex = 28;
            this.DateFilterGroup.TabStop = false;
            // 
            // useDateFilterCheck
            // 
            this.useDateFilterCheck.AutoSize = true;
            this.useDateFilterCheck.Location = new System.Drawing.Point(7, 0);
            this.useDateFilterCheck.Name = "chkRegularMail";
            this.useDateFilterCheck.Size = new System.Drawing.Size(108, 17);
            this.useDateFilterCheck.TabIndex = 4;
            this.useDateFilterCheck.Text = "Regulari sed Mail";
            this.useDateFilterCheck.UseVisualStyleBackColor = true;
            // 
            // endDateLabel
            // 
            this.endDateLabel.AutoSize = true;
            this.endDateLabel.Location = new System.Drawing.Point(238, 29);
            this.endDateLabel.Name = "label5";
            this.endDateLabel.Size = new System.Drawing.Size(52, 13);
            this.endDateLabel.TabIndex = 3;
            this.endDateLabel.Text = "End Date";
            // 
            // startDateLabel
            // 
            this.startDateLabel.AutoSize = true;
            this.startDateLabel.Location = new System.Drawing.Point(1, 29);
            this.startDateLabel.Name = "label4";
            this.startDateLabel.Size = new System.Drawing.Size(55, 13);
            this.startDateLabel.TabIndex = 2;
            this.startDateLabel.Text = "Start Date";
            // 
            // endDatePicker
            // 
            this.endDatePicker.Location = new System.Drawing.Point(292, 26);
            this.endDatePicker.Name = "dtmCCreplacementFrom";
            this.endDatePicker.Size = new System.Drawing.Size(185, 20);
            this.endDatePicker.TabIndex = 1;
            // 
            // startDatePicker
            // 
            this.startDatePicker.Location = new System.Drawing.Point(55, 26);
            this.startDatePicker.Name = "dtmCCreplacementTo";
            this.startDatePicker.Size = new System.Drawing.Size(183, 20);
            this.startDatePicker.TabIndex = 0;
            this.startDatePicker.ValueChanged += new System.EventHandler(this.OnStartDateChanged);
            // 
            // statusGroup
            // 
            this.statusGroup.Controls.Add(this.CurrentFolderLink);
            this.statusGroup.Controls.Add(this.StatusLabel);
            this.statusGroup.Location = new System.Drawing.Point(212, 381);
            this.statusGroup.Name = "gpCCReplacement";
            this.statusGroup.Size = new System.Drawing.Size(484, 96);
            this.statusGroup.TabIndex = 29;
            this.statusGroup.TabStop = false;
            this.statusGroup.Text = "Affected mail";
            // 
            // ProgressPanel
            // 
            this.ProgressPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ProgressPanel.Controls.Add(this.LoadingSpinner);
            this.ProgressPanel.Controls.Add(this.loadingLabel);
            this.ProgressPanel.Location = new System.Drawing.Point(487, 525);
            this.ProgressPanel.Name = "pnlTextMessage";
            this.ProgressPanel.Size = new System.Drawing.Size(214, 31);
            this.ProgressPanel.TabIndex = 20;
            this.ProgressPanel.Visible = false;
            // 
            // LoadingSpinner
            // 
            this.LoadingSpinner.Active = false;
            this.LoadingSpinner.BackColor = System.Drawing.Color.Transparent;
            this.LoadingSpinner.Color = System.Drawing.Color.DarkGray;
            this.LoadingSpinner.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.LoadingSpinner.InnerCircleRadius = 5;
            this.LoadingSpinner.Location = new System.Drawing.Point(0, 3);
            this.LoadingSpinner.Name = "lodCircle1";
            this.LoadingSpinner.NumberSpoke = 12;
            this.LoadingSpinner.OuterCircleRadius = 11;
            this.LoadingSpinner.RotationSpeed = 80;
            this.LoadingSpinner.Size = new System.Drawing.Size(37, 24);
            this.LoadingSpinner.SpokeThickness = 2;
            this.LoadingSpinner.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.LoadingSpinner.TabIndex = 15;
            this.LoadingSpinner.Text = "lodCircle1";
            // 
            // loadingLabel
            // 
            this.loadingLabel.AutoSize = true;
            this.loadingLabel.Location = new System.Drawing.Point(40, 8);
            this.loadingLabel.Name = "txtFindMessage";
            this.loadingLabel.Size = new System.Drawing.Size(157, 13);
            this.loadingLabel.TabIndex = 0;
            this.loadingLabel.Text = "Scanning mail. Please wait......";
            // 
            // ExportOptionsList
            // 
            this.ExportOptionsList.AllColumns.Add(this.nameColumn);
            this.ExportOptionsList.AllColumns.Add(this.descriptionColumn);
            this.ExportOptionsList.AllowColumnReorder = true;
            this.ExportOptionsList.AllowDrop = true;
            this.ExportOptionsList.CellEditUseWholeCell = false;
            this.ExportOptionsList.CheckBoxes = true;
            this.ExportOptionsList.CheckedAspectName = "IsSelected";
            this.ExportOptionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.descriptionColumn});
            this.ExportOptionsList.Cursor = System.Windows.Forms.Cursors.Default;
            this.ExportOptionsList.FullRowSelect = true;
            this.ExportOptionsList.GridLines = true;
            this.ExportOptionsList.HeaderUsesThemes = true;
            this.ExportOptionsList.HeaderWordWrap = true;
            this.ExportOptionsList.HideSelection = false;
            this.ExportOptionsList.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.ExportOptionsList.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.ExportOptionsList.IncludeColumnHeadersInCopy = true;
            this.ExportOptionsList.Location = new System.Drawing.Point(211, 116);
            this.ExportOptionsList.Name = "lstEmailAddress";
            this.ExportOptionsList.ShowGroups = false;
            this.ExportOptionsList.ShowImagesOnSubItems = true;
            this.ExportOptionsList.Size = new System.Drawing.Size(481, 137);
            this.ExportOptionsList.TabIndex = 30;
            this.ExportOptionsList.UseCompatibleStateImageBehavior = false;
            this.ExportOptionsList.UseSubItemCheckBoxes = true;
            this.ExportOptionsList.View = System.Windows.Forms.View.Details;
            this.ExportOptionsList.VirtualMode = true;
            this.ExportOptionsList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnExportItemChecked);
            this.ExportOptionsList.SelectedIndexChanged += new System.EventHandler(this.OnExportSelectionChanged);
            // 
            // nameColumn
            // 
            this.nameColumn.AspectName = "Inbox";
            this.nameColumn.ButtonMaxWidth = 222;
            this.nameColumn.Groupable = false;
            this.nameColumn.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.nameColumn.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.nameColumn.Text = "Folder Name";
            this.nameColumn.Width = 100;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AspectName = "InboxEmailAddress";
            this.descriptionColumn.FillsFreeSpace = true;
            this.descriptionColumn.Text = "Email Address";
            this.descriptionColumn.Width = 160;
            // 
            // saveAsEmlCheckBox
            // 
            this.saveAsEmlCheckBox.AutoSize = true;
            this.saveAsEmlCheckBox.Location = new System.Drawing.Point(219, 282);
            this.saveAsEmlCheckBox.Name = "chkSaveInEmlFormat";
            this.saveAsEmlCheckBox.Size = new System.Drawing.Size(161, 17);
            this.saveAsEmlCheckBox.TabIndex = 31;
            this.saveAsEmlCheckBox.Text = "Save converted file in EML";
            this.saveAsEmlCheckBox.UseVisualStyleBackColor = true;
            // 
            // SaveData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(709, 584);
            this.Controls.Add(this.saveAsEmlCheckBox);
            this.Controls.Add(this.ExportOptionsList);
            this.Controls.Add(this.ProgressPanel);
            this.Controls.Add(this.statusGroup);
            this.Controls.Add(this.DateFilterGroup);
            this.Controls.Add(this.OptionsGroup);
            this.Controls.Add(this.optionsCaption);
            this.Controls.Add(this.dividerPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.folderTree);
            this.Controls.Add(this.ExportProgress);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.ExportButton);
            this.Controls.Add(this.destinationCaption);
            this.Controls.Add(this.destinationGroup);
            this.Controls.Add(this.SelectionGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveData";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SaveData";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StopWorkerOnFormClosing);
            this.SelectionGroup.ResumeLayout(false);
            this.SelectionGroup.PerformLayout();
            this.destinationGroup.ResumeLayout(false);
            this.destinationGroup.PerformLayout();
            this.OptionsGroup.ResumeLayout(false);
            this.OptionsGroup.PerformLayout();
            this.DateFilterGroup.ResumeLayout(false);
            this.DateFilterGroup.PerformLayout();
            this.statusGroup.ResumeLayout(false);
            this.ProgressPanel.ResumeLayout(false);
            this.ProgressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExportOptionsList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
