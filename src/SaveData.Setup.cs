/*
 * Partial class of a borderless WinForms dialog that sets up a mail conversion and starts it.
 * Public properties expose its private fields to the calling code, which fills in the source path,
 * product details, folder list and work folder before showing it. The user drags the window by
 * hand through the mouse handlers, and ticking a folder in the tree ticks or clears every folder
 * beneath it. The Run handler checks that an output folder is set, then runs LoadData on a
 * BackgroundWorker, so the export happens off the UI thread. The file also holds helpers for an
 * Outlook check, date ranges, node lookup and deleting a folder tree.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlbeZo
{
    public partial class SaveData : Form
    {
        public TreeView treeView
        {
            get { return folderTree; }
            set { folderTree = value; }
        }

        /// <summary>
        /// Reads and writes FDYbarI6kg, which in turn wraps logText, so all three names share the
        /// one logText field.
        /// </summary>
        public string SoftwareAs
        {
            get { return FDYbarI6kg; }
            set { FDYbarI6kg = value; }
        }

        public string DestinationStoreName
        {
            get { return destinationStoreName; }
            set { destinationStoreName = value; }
        }

        /// <summary>
        /// The path of the .pst or .ost file being converted.
        /// </summary>
        public string SourceOSTPath
        {
            get { return sourceOstPath; }
            set { sourceOstPath = value; }
        }

        public List<clsFolderList> FolderList
        {
            get { return folderList; }
            set { folderList = value; }
        }

        public Product ProductInfo
        {
            get { return licenseProduct; }
            set { licenseProduct = value; }
        }

        public List<sourceFileList> sourceFileListData
        {
            get { return sourceFiles; }
            set { sourceFiles = value; }
        }

        /// <summary>
        /// The work folder for temporary files.
        /// </summary>
        public string tempPath
        {
            get { return tempFolderPath; }
            set { tempFolderPath = value; }
        }

        private string FDYbarI6kg { get { return logText; } set { logText = value; } }
        private long pstSizeLimit;
        private string useExcelData;

        // The dialog's only format control is "Save converted file in EML": EML when checked,
        // else MBOX.
        private string selectedFormat
        {
            get { return saveAsEmlCheckBox.Checked ? AlreLio_PSTtoMBOXConverter.Properties.Resources.MessageFromat : AlreLio_PSTtoMBOXConverter.Properties.Resources.MozillaThunderBirdMailbox; }
        }

        public SaveData()
        {
            // These fields are set before InitializeComponent, so they already hold values if a
            // designer-wired event fires while the controls are being built.
            selectedOption = StringDecoder.StringTable.RDKhLRaObh(0);

            exportStatus = string.Empty;
            dragOffset = new Point(0, 0);
            allNodes = new List<TreeNode>();
            exportOptions = new List<ExportDataOption>();

            InitializeComponent();
        }

        #region Dragging Functionality
        private void HandleMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            isDragging = true;
            // Keeps the cursor's offset inside the form at mouse-down so the window does not jump
            // under the cursor once it moves.
            dragOffset = new Point(e.X, e.Y);
        }

        private void HandleMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            isDragging = false;
        }

        private void HandleMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (isDragging)
            {
                // With the mouse pressed at (10,5) and the cursor now at screen point (300,200),
                // the form moves to (290,195), which keeps the grab point fixed.
                Point pt = PointToScreen(e.Location);
                Location = new Point(pt.X - this.dragOffset.X, pt.Y - this.dragOffset.Y);
            }
        }
        #endregion

        bool IsOutlookInstalled()
        {
            Type type = null;
            try
            {
                // The first lookup uses a ProgID with no version suffix, and the registry scan
                // below runs only when that lookup finds nothing.
                type = Type.GetTypeFromProgID(StringDecoder.StringTable.RDKhLRaObh(20), false);
                if (type == null)
                {
                    Microsoft.Win32.RegistryKey rkRegistry = null;
                    try
                    {
                        rkRegistry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringDecoder.StringTable.RDKhLRaObh(62), false);
                        if (rkRegistry != null)
                        {
                            double dblVersion = 0;
                            double dblTemp = 0;
                            foreach (string strVersion in rkRegistry.GetSubKeyNames())
                            {
                                // TryParse sets dblTemp to 0 for a subkey name that is not a
                                // number, so such names never raise the maximum; for subkeys
                                // "15.0" and "16.0" the result is 16.
                                double.TryParse(strVersion, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dblTemp);
                                if (dblTemp > dblVersion)
                                {
                                    dblVersion = dblTemp;
                                }
                            }
                            rkRegistry.Close();
                            if (dblVersion != 0)
                            {
                                // Builds a ProgID from a prefix and the highest version, after
                                // putting one table string in place of another in the version
                                // text.
                                type = Type.GetTypeFromProgID(StringDecoder.StringTable.RDKhLRaObh(116) + dblVersion.ToString().Replace(StringDecoder.StringTable.RDKhLRaObh(160), StringDecoder.StringTable.RDKhLRaObh(166)), false);
                            }
                        }
                    }
                    catch
                    {
                        if (rkRegistry != null)
                        {
                            rkRegistry.Close();
                        }
                    }
                }
            }
            catch
            {
                // Any exception counts as Outlook not being installed, so the method returns false
                // and never throws.
                type = null;
            }
            return type != null;
        }

        private void OnRunClick(object sender, System.EventArgs e)
        {
            try
            {
                // Resets the cancel flag so that a stop request from an earlier run does not end
                // the new one.
                cancelRequested = 0;
                if (outputFolder == string.Empty || outputFolder == null)
                {
                    MessageBox.Show(StringDecoder.StringTable.RDKhLRaObh(21992), ProductInfo.pd_title);
                    return;
                }
                if (ExportButton.Text == StringDecoder.StringTable.RDKhLRaObh(172))
                {
                    // The notice only informs the user; the export below still starts whatever
                    // SoftwareAs holds.
                    if (SoftwareAs != StringDecoder.StringTable.RDKhLRaObh(264))
                    {
                        MessageBox.Show(StringDecoder.StringTable.RDKhLRaObh(22066), ProductInfo.pd_title);
                    }
                    try
                    {
                        BackgroundWorker bw = new BackgroundWorker();
                        bw.DoWork += new DoWorkEventHandler(LoadData);
                        bw.RunWorkerAsync();
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    // When the button does not show the start caption, the same click closes the
                    // dialog.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ProductInfo.pd_title);
            }
        }

        bool IsWithinRange(DateTime testDate, DateTime fromDate, DateTime toDate)
        {
            // Both bounds are exclusive, so a date equal to fromDate or toDate counts as out of
            // range.
            return (fromDate < testDate && testDate < toDate);
        }
        bool IsNodeChecked(string path)
        {
            bool r = false;
            // Linear search over allNodes that stops at the first node whose FullPath matches; it
            // returns false when nothing matches or the match is unchecked.
            foreach (TreeNode n in allNodes)
            {
                if (n.FullPath == path)
                {
                    if (n.Checked)
                    {
                        r = true;
                        break;
                    }
                    else
                    {
                        r = false;
                    }
                    break;
                }
            }
            return r;
        }

        bool SetChildrenChecked(TreeNode tn, bool Checked)
        {
            // Is there any node?
            if (tn.Nodes.Count == 0) return false;
            // Sets the state on each direct child and then recurses into that child, so the whole
            // subtree below tn takes the same Checked value.
            foreach (TreeNode node in tn.Nodes)
            {
                node.Checked = Checked;
                if (SetChildrenChecked(node, Checked))
                {
                    return true;
                }
            }
            return false;
        }

        private void OnFolderTreeAfterCheck(object sender, TreeViewEventArgs e)
        {
            // The cascade runs between BeginTreeUpdate and EndTreeUpdate, both called through
            // Invoke on the tree's owning thread.
            folderTree.Invoke(new MethodInvoker(BeginTreeUpdate));

            if (e.Node.Checked)
            {
                SetChildrenChecked(e.Node, true);
            }
            else
            {
                SetChildrenChecked(e.Node, false);
            }

            folderTree.Invoke(new MethodInvoker(EndTreeUpdate));
        }

        public static void RecursiveDelete(DirectoryInfo baseDir)
        {
            // Clears the directory's and each file's attributes so a read-only flag cannot block
            // a Delete.
            baseDir.Attributes = FileAttributes.Normal;
            // Files go first, then each subdirectory is cleared recursively, and only then is
            // baseDir removed.
            foreach (var childDir in baseDir.GetFiles())
            {
                childDir.Attributes = FileAttributes.Normal;
                childDir.Delete();
            }

            foreach (var childDir in baseDir.GetDirectories())
                RecursiveDelete(childDir);

            baseDir.Delete(true);
        }
    }
}
