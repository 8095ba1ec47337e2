#pragma warning disable
namespace AlbeZo {
    partial class Form1 {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripButton convertButton;
        private System.Windows.Forms.ToolStripButton exportButton;
        private System.Windows.Forms.TreeView folderTreeView;
        private System.Windows.Forms.SplitContainer mainSplit;
        private BrightIdeasSoftware.FastObjectListView messageListView;
        private BrightIdeasSoftware.OLVColumn fromColumn;
        private BrightIdeasSoftware.OLVColumn subjectColumn;
        private BrightIdeasSoftware.OLVColumn dateColumn;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.TextBox fromTextBox;
        private System.Windows.Forms.TextBox subjectTextBox;
        private System.Windows.Forms.TextBox dateTextBox;
        private System.Windows.Forms.TextBox toTextBox;
        private System.Windows.Forms.TextBox ccTextBox;
        private System.Windows.Forms.ListView attachmentListView;
        private System.Windows.Forms.WebBrowser previewBrowser;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.convertButton = new System.Windows.Forms.ToolStripButton();
            this.exportButton = new System.Windows.Forms.ToolStripButton();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.messageListView = new BrightIdeasSoftware.FastObjectListView();
            this.fromColumn = new BrightIdeasSoftware.OLVColumn();
            this.subjectColumn = new BrightIdeasSoftware.OLVColumn();
            this.dateColumn = new BrightIdeasSoftware.OLVColumn();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.fromTextBox = new System.Windows.Forms.TextBox();
            this.subjectTextBox = new System.Windows.Forms.TextBox();
            this.dateTextBox = new System.Windows.Forms.TextBox();
            this.toTextBox = new System.Windows.Forms.TextBox();
            this.ccTextBox = new System.Windows.Forms.TextBox();
            this.attachmentListView = new System.Windows.Forms.ListView();
            this.previewBrowser = new System.Windows.Forms.WebBrowser();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openButton, this.convertButton, this.exportButton });
            this.openButton.Text = "Open PST/OST";
            this.openButton.Click += new System.EventHandler(this.OpenButton_Click);
            this.convertButton.Text = "Convert";
            this.convertButton.Click += new System.EventHandler(this.ConvertButton_Click);
            this.exportButton.Text = "Export items";
            this.exportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // folderTreeView
            // 
            this.folderTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.Width = 230;
            this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTreeView_AfterSelect);
            // 
            // mainSplit
            // 
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mainSplit.Panel1.Controls.Add(this.messageListView);
            this.mainSplit.Panel2.Controls.Add(this.previewBrowser);
            this.mainSplit.Panel2.Controls.Add(this.headerPanel);
            // 
            // messageListView
            // 
            this.messageListView.AllColumns.AddRange(new BrightIdeasSoftware.OLVColumn[] { this.fromColumn, this.subjectColumn, this.dateColumn });
            this.messageListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.fromColumn, this.subjectColumn, this.dateColumn });
            this.messageListView.CheckBoxes = true;
            this.messageListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageListView.FullRowSelect = true;
            this.messageListView.HideSelection = false;
            this.messageListView.View = System.Windows.Forms.View.Details;
            this.messageListView.SelectedIndexChanged += new System.EventHandler(this.MessageListView_SelectedIndexChanged);
            this.fromColumn.AspectName = "From";
            this.fromColumn.Text = "From";
            this.fromColumn.Width = 200;
            this.subjectColumn.AspectName = "Subject";
            this.subjectColumn.Text = "Subject";
            this.subjectColumn.FillsFreeSpace = true;
            this.dateColumn.AspectName = "Date";
            this.dateColumn.Text = "Date";
            this.dateColumn.Width = 150;
            // 
            // headerPanel
            // 
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Height = 135;
            this.AddHeaderField("From:", this.fromTextBox, 5);
            this.AddHeaderField("Subject:", this.subjectTextBox, 30);
            this.AddHeaderField("Date:", this.dateTextBox, 55);
            this.AddHeaderField("To:", this.toTextBox, 80);
            this.AddHeaderField("Cc:", this.ccTextBox, 105);
            this.attachmentListView.Location = new System.Drawing.Point(470, 5);
            this.attachmentListView.Size = new System.Drawing.Size(220, 125);
            this.attachmentListView.View = System.Windows.Forms.View.List;
            this.attachmentListView.SmallImageList = this.attachmentIcons.Images;
            this.headerPanel.Controls.Add(this.attachmentListView);
            // 
            // previewBrowser
            // 
            this.previewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Outlook data files (*.pst;*.ost)|*.pst;*.ost|All files (*.*)|*.*";
            this.openFileDialog.Multiselect = true;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(950, 620);
            this.Controls.Add(this.mainSplit);
            this.Controls.Add(this.folderTreeView);
            this.Controls.Add(this.toolStrip);
            this.Name = "Form1";
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel2.ResumeLayout(false);
            this.mainSplit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddHeaderField(string caption, System.Windows.Forms.TextBox box, int top) {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Text = caption;
            label.Location = new System.Drawing.Point(5, top + 3);
            label.Size = new System.Drawing.Size(55, 20);
            box.ReadOnly = true;
            box.Location = new System.Drawing.Point(60, top);
            box.Size = new System.Drawing.Size(400, 20);
            this.headerPanel.Controls.Add(label);
            this.headerPanel.Controls.Add(box);
        }
    }
}
#pragma warning restore
