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
            this.radioSelectedOnly = new System.Windows.Forms.RadioButton();
            this.radioFormatDefault = new System.Windows.Forms.RadioButton();
            this.radioDateRangeAll = new System.Windows.Forms.RadioButton();
            this.radioDateRangeCustom = new System.Windows.Forms.RadioButton();
            this.radioFilterAll = new System.Windows.Forms.RadioButton();
            this.radioFilterSelected = new System.Windows.Forms.RadioButton();
            this.radioFilterDate = new System.Windows.Forms.RadioButton();
            this.radioFilterRange = new System.Windows.Forms.RadioButton();
            this.radioFilterNone = new System.Windows.Forms.RadioButton();
            this.radioFilterOthers = new System.Windows.Forms.RadioButton();
            this.destinationGroup = new System.Windows.Forms.GroupBox();
            this.startButton = new System.Windows.Forms.Button();
            this.browseLink = new System.Windows.Forms.LinkLabel();
            this.ExportButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.ExportProgress = new System.Windows.Forms.ProgressBar();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.CurrentFolderLink = new System.Windows.Forms.LinkLabel();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.folderIcons = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.clearLink = new System.Windows.Forms.LinkLabel();
            this.numberFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.filterLabel = new System.Windows.Forms.Label();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.MaxItemsBox = new System.Windows.Forms.ComboBox();
            this.dateToLabel = new System.Windows.Forms.Label();
            this.FormatGroup = new System.Windows.Forms.GroupBox();
            this.useDateFilterCheck = new System.Windows.Forms.CheckBox();
            this.endDateLabel = new System.Windows.Forms.Label();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.formatGroup = new System.Windows.Forms.GroupBox();
            this.ProgressPanel = new System.Windows.Forms.Panel();
            this.LoadingSpinner = new MRG.Controls.UI.LoadingCircle();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.ExportOptionsList = new BrightIdeasSoftware.FastObjectListView();
            this.nameColumn = new BrightIdeasSoftware.OLVColumn();
            this.sizeColumn = new BrightIdeasSoftware.OLVColumn();
            this.saveAsEmlCheckBox = new System.Windows.Forms.CheckBox();
            this.SelectionGroup.SuspendLayout();
            this.destinationGroup.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            this.FormatGroup.SuspendLayout();
            this.formatGroup.SuspendLayout();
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
            this.SelectionGroup.Controls.Add(this.radioSelectedOnly);
            this.SelectionGroup.Controls.Add(this.radioFormatDefault);
            this.SelectionGroup.Controls.Add(this.radioDateRangeAll);
            this.SelectionGroup.Controls.Add(this.radioDateRangeCustom);
            this.SelectionGroup.Controls.Add(this.radioFilterAll);
            this.SelectionGroup.Controls.Add(this.radioFilterSelected);
            this.SelectionGroup.Controls.Add(this.radioFilterDate);
            this.SelectionGroup.Controls.Add(this.radioFilterRange);
            this.SelectionGroup.Controls.Add(this.radioFilterNone);
            this.SelectionGroup.Controls.Add(this.radioFilterOthers);
            this.SelectionGroup.Location = new System.Drawing.Point(398, 3);
            this.SelectionGroup.Name = "gpBoxFollowFollow_up_flag";
            this.SelectionGroup.Size = new System.Drawing.Size(124, 19);
            this.SelectionGroup.TabIndex = 7;
            this.SelectionGroup.TabStop = false;
            this.SelectionGroup.Visible = false;
            this.SelectionGroup.Enter += new System.EventHandler(this.OnNoopClick);
            // 
            // radioSelectedOnly
            // 
            this.radioSelectedOnly.AutoSize = true;
            this.radioSelectedOnly.Location = new System.Drawing.Point(11, 110);
            this.radioSelectedOnly.Name = "rbtnThisRecipient";
            this.radioSelectedOnly.Size = new System.Drawing.Size(86, 17);
            this.radioSelectedOnly.TabIndex = 10;
            this.radioSelectedOnly.TabStop = true;
            this.radioSelectedOnly.Text = "This recipient";
            this.radioSelectedOnly.UseVisualStyleBackColor = true;
            this.radioSelectedOnly.CheckedChanged += new System.EventHandler(this.OnJournalSelected);
            // 
            // radioFormatDefault
            // 
            this.radioFormatDefault.AutoSize = true;
            this.radioFormatDefault.Location = new System.Drawing.Point(373, 82);
            this.radioFormatDefault.Name = "rbtnRed";
            this.radioFormatDefault.Size = new System.Drawing.Size(86, 17);
            this.radioFormatDefault.TabIndex = 9;
            this.radioFormatDefault.TabStop = true;
            this.radioFormatDefault.Text = "Red Category";
            this.radioFormatDefault.UseVisualStyleBackColor = true;
            this.radioFormatDefault.CheckedChanged += new System.EventHandler(this.OnNotesSelected);
            // 
            // radioDateRangeAll
            // 
            this.radioDateRangeAll.AutoSize = true;
            this.radioDateRangeAll.Location = new System.Drawing.Point(186, 81);
            this.radioDateRangeAll.Name = "rbtnYellow";
            this.radioDateRangeAll.Size = new System.Drawing.Size(86, 17);
            this.radioDateRangeAll.TabIndex = 8;
            this.radioDateRangeAll.TabStop = true;
            this.radioDateRangeAll.Text = "Yellow Flag";
            this.radioDateRangeAll.UseVisualStyleBackColor = true;
            this.radioDateRangeAll.CheckedChanged += new System.EventHandler(this.OnTasksSelected);
            // 
            // radioDateRangeCustom
            // 
            this.radioDateRangeCustom.AutoSize = true;
            this.radioDateRangeCustom.Location = new System.Drawing.Point(11, 82);
            this.radioDateRangeCustom.Name = "rbtnGreen";
            this.radioDateRangeCustom.Size = new System.Drawing.Size(93, 17);
            this.radioDateRangeCustom.TabIndex = 7;
            this.radioDateRangeCustom.TabStop = true;
            this.radioDateRangeCustom.Text = "Green Category";
            this.radioDateRangeCustom.UseVisualStyleBackColor = true;
            this.radioDateRangeCustom.CheckedChanged += new System.EventHandler(this.OnContactsSelected);
            // 
            // radioFilterAll
            // 
            this.radioFilterAll.AutoSize = true;
            this.radioFilterAll.Location = new System.Drawing.Point(373, 49);
            this.radioFilterAll.Name = "rbtnBlue";
            this.radioFilterAll.Size = new System.Drawing.Size(96, 17);
            this.radioFilterAll.TabIndex = 6;
            this.radioFilterAll.TabStop = true;
            this.radioFilterAll.Text = "Blue Category";
            this.radioFilterAll.UseVisualStyleBackColor = true;
            this.radioFilterAll.CheckedChanged += new System.EventHandler(this.OnDefaultSelected);
            // 
            // radioFilterSelected
            // 
            this.radioFilterSelected.AutoSize = true;
            this.radioFilterSelected.Location = new System.Drawing.Point(373, 22);
            this.radioFilterSelected.Name = "rbtnReminder";
            this.radioFilterSelected.Size = new System.Drawing.Size(94, 17);
            this.radioFilterSelected.TabIndex = 5;
            this.radioFilterSelected.TabStop = true;
            this.radioFilterSelected.Text = "Orange Flag";
            this.radioFilterSelected.UseVisualStyleBackColor = true;
            this.radioFilterSelected.CheckedChanged += new System.EventHandler(this.OnFolderOnlySelected);
            // 
            // radioFilterDate
            // 
            this.radioFilterDate.AutoSize = true;
            this.radioFilterDate.Location = new System.Drawing.Point(184, 50);
            this.radioFilterDate.Name = "rbtnPurple";
            this.radioFilterDate.Size = new System.Drawing.Size(95, 17);
            this.radioFilterDate.TabIndex = 4;
            this.radioFilterDate.TabStop = true;
            this.radioFilterDate.Text = "Purple Category";
            this.radioFilterDate.UseVisualStyleBackColor = true;
            this.radioFilterDate.CheckedChanged += new System.EventHandler(this.OnCalendarSelected);
            // 
            // radioFilterRange
            // 
            this.radioFilterRange.AutoSize = true;
            this.radioFilterRange.Location = new System.Drawing.Point(11, 50);
            this.radioFilterRange.Name = "rbtnFollowUp";
            this.radioFilterRange.Size = new System.Drawing.Size(89, 17);
            this.radioFilterRange.TabIndex = 3;
            this.radioFilterRange.TabStop = true;
            this.radioFilterRange.Text = "Blue Category";
            this.radioFilterRange.UseVisualStyleBackColor = true;
            this.radioFilterRange.CheckedChanged += new System.EventHandler(this.OnMailOnlySelected);
            // 
            // radioFilterNone
            // 
            this.radioFilterNone.AutoSize = true;
            this.radioFilterNone.Location = new System.Drawing.Point(184, 20);
            this.radioFilterNone.Name = "rbtnOrange";
            this.radioFilterNone.Size = new System.Drawing.Size(87, 17);
            this.radioFilterNone.TabIndex = 2;
            this.radioFilterNone.TabStop = true;
            this.radioFilterNone.Text = "Orange flag";
            this.radioFilterNone.UseVisualStyleBackColor = true;
            this.radioFilterNone.CheckedChanged += new System.EventHandler(this.OnOptionsHidden);
            // 
            // radioFilterOthers
            // 
            this.radioFilterOthers.AutoSize = true;
            this.radioFilterOthers.Checked = true;
            this.radioFilterOthers.Location = new System.Drawing.Point(10, 19);
            this.radioFilterOthers.Name = "rbtnNoColor";
            this.radioFilterOthers.Size = new System.Drawing.Size(86, 17);
            this.radioFilterOthers.TabIndex = 1;
            this.radioFilterOthers.TabStop = true;
            this.radioFilterOthers.Text = "No Category";
            this.radioFilterOthers.UseVisualStyleBackColor = true;
            this.radioFilterOthers.CheckedChanged += new System.EventHandler(this.OnFullExportSelected);
            // 
            // destinationGroup
            // 
            this.destinationGroup.Controls.Add(this.startButton);
            this.destinationGroup.Controls.Add(this.destinationTextBox);
            this.destinationGroup.Location = new System.Drawing.Point(211, 28);
            this.destinationGroup.Name = "gpBoxFilterClient";
            this.destinationGroup.Size = new System.Drawing.Size(481, 52);
            this.destinationGroup.TabIndex = 12;
            this.destinationGroup.TabStop = false;
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(400, 14);
            this.startButton.Name = "btnApplyFilter";
            this.startButton.Size = new System.Drawing.Size(75, 27);
            this.startButton.TabIndex = 6;
            this.startButton.Text = "Apply";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // browseLink
            // 
            this.browseLink.AutoSize = true;
            this.browseLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.browseLink.Location = new System.Drawing.Point(211, 9);
            this.browseLink.Name = "lnlblFilterClient";
            this.browseLink.Size = new System.Drawing.Size(119, 13);
            this.browseLink.TabIndex = 13;
            ((System.Windows.Forms.Label)(this.browseLink)).TabStop = true;
            this.browseLink.Text = "Filter from client search";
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
            this.StatusLabel.Click += new System.EventHandler(this.OnPlaceholderChanged);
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
            this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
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
            // optionsPanel
            // 
            this.optionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.optionsPanel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.optionsPanel.Location = new System.Drawing.Point(204, 0);
            this.optionsPanel.Name = "panel1";
            this.optionsPanel.Size = new System.Drawing.Size(1, 560);
            this.optionsPanel.TabIndex = 22;
            // 
            // clearLink
            // 
            this.clearLink.AutoSize = true;
            this.clearLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.clearLink.Location = new System.Drawing.Point(211, 94);
            this.clearLink.Name = "lnkSelect";
            this.clearLink.Size = new System.Drawing.Size(82, 13);
            this.clearLink.TabIndex = 23;
            ((System.Windows.Forms.Label)(this.clearLink)).TabStop = true;
            this.clearLink.Text = "Select Mailbox";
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
            this.OptionsGroup.Controls.Add(this.MaxItemsBox);
            this.OptionsGroup.Controls.Add(this.dateToLabel);
            this.OptionsGroup.Controls.Add(this.numberFilesCheckBox);
            this.OptionsGroup.Controls.Add(this.filterLabel);
            this.OptionsGroup.Location = new System.Drawing.Point(504, 259);
            this.OptionsGroup.Name = "gpBoxUserMap";
            this.OptionsGroup.Size = new System.Drawing.Size(189, 55);
            this.OptionsGroup.TabIndex = 27;
            this.OptionsGroup.TabStop = false;
            this.OptionsGroup.Visible = false;
            // 
            // MaxItemsBox
            // 
            this.MaxItemsBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MaxItemsBox.FormattingEnabled = true;
            this.MaxItemsBox.Items.AddRange(new object[] {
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
            this.MaxItemsBox.Location = new System.Drawing.Point(88, 24);
            this.MaxItemsBox.Name = "cmbMailFormat";
            this.MaxItemsBox.Size = new System.Drawing.Size(60, 21);
            this.MaxItemsBox.TabIndex = 28;
            this.MaxItemsBox.Leave += new System.EventHandler(this.ValidateItemCount);
            // 
            // dateToLabel
            // 
            this.dateToLabel.AutoSize = true;
            this.dateToLabel.Location = new System.Drawing.Point(6, 27);
            this.dateToLabel.Name = "lblCmbMailFormat";
            this.dateToLabel.Size = new System.Drawing.Size(76, 13);
            this.dateToLabel.TabIndex = 27;
            this.dateToLabel.Text = "Assume time :";
            // 
            // FormatGroup
            // 
            this.FormatGroup.Controls.Add(this.useDateFilterCheck);
            this.FormatGroup.Controls.Add(this.endDateLabel);
            this.FormatGroup.Controls.Add(this.startDateLabel);
            this.FormatGroup.Controls.Add(this.endDatePicker);
            this.FormatGroup.Controls.Add(this.startDatePicker);
            this.FormatGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FormatGroup.Location = new System.Drawing.Point(212, 315);
            this.FormatGroup.Name = "gpBoxFilterDate";
            this.FormatGroup.Size = new System.Drawing.Size(483, 60);
            this.FormatGroup.TabIndex = 28;
            this.FormatGroup.TabStop = false;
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
            this.startDatePicker.ValueChanged += new System.EventHandler(this.OnPlaceholderClicked);
            // 
            // formatGroup
            // 
            this.formatGroup.Controls.Add(this.CurrentFolderLink);
            this.formatGroup.Controls.Add(this.StatusLabel);
            this.formatGroup.Location = new System.Drawing.Point(212, 381);
            this.formatGroup.Name = "gpCCReplacement";
            this.formatGroup.Size = new System.Drawing.Size(484, 96);
            this.formatGroup.TabIndex = 29;
            this.formatGroup.TabStop = false;
            this.formatGroup.Text = "Affected mail";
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
            this.ExportOptionsList.AllColumns.Add(this.sizeColumn);
            this.ExportOptionsList.AllowColumnReorder = true;
            this.ExportOptionsList.AllowDrop = true;
            this.ExportOptionsList.CellEditUseWholeCell = false;
            this.ExportOptionsList.CheckBoxes = true;
            this.ExportOptionsList.CheckedAspectName = "IsSelected";
            this.ExportOptionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.sizeColumn});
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
            // sizeColumn
            // 
            this.sizeColumn.AspectName = "InboxEmailAddress";
            this.sizeColumn.FillsFreeSpace = true;
            this.sizeColumn.Text = "Email Address";
            this.sizeColumn.Width = 160;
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
            this.Controls.Add(this.formatGroup);
            this.Controls.Add(this.FormatGroup);
            this.Controls.Add(this.OptionsGroup);
            this.Controls.Add(this.clearLink);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.folderTree);
            this.Controls.Add(this.ExportProgress);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.ExportButton);
            this.Controls.Add(this.browseLink);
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
            this.FormatGroup.ResumeLayout(false);
            this.FormatGroup.PerformLayout();
            this.formatGroup.ResumeLayout(false);
            this.ProgressPanel.ResumeLayout(false);
            this.ProgressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExportOptionsList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
