/*
 * Loads one or more .pst/.ost stores into a folder tree, lists the messages of the selected
 * folder, and passes either all opened files or the current folder's messages to the SaveData and
 * RightExportItems dialogs. Opening a file builds two things side by side: the tree nodes, and a
 * clsFolderList list keyed by a backslash-joined path that starts with the file's own path. The
 * conversion step later matches checked folders against those keys. Selecting a folder node
 * extracts all of its messages into loadedMessages, and the list rows refer to that list by index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace AlbeZo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Supplies the window title through pd_title and is also handed to both dialogs, so error
        /// boxes and dialogs share one caption.
        /// </summary>
        private readonly Product product = new Product();
        /// <summary>
        /// Receives one entry per file that opened without error. Opening the same file again adds
        /// a second entry.
        /// </summary>
        private readonly List<sourceFileList> sourceFiles = new List<sourceFileList>();
        /// <summary>
        /// Being a field initializer, this exists before the constructor runs InitializeComponent,
        /// which binds its ImageList to attachmentListView.
        /// </summary>
        private readonly FileIconList attachmentIcons = new FileIconList();
        private readonly MessageSource messageSource = new MessageSource();
        /// <summary>
        /// ShowFolder replaces this list rather than clearing it. A dialog that was given the
        /// previous list keeps that list.
        /// </summary>
        private List<MapiMessage> loadedMessages = new List<MapiMessage>();
        private FolderInfo selectedFolder;
        private string selectedFile;
        /// <summary>
        /// A subdirectory of the system temp folder, passed to both dialogs as their tempPath.
        /// </summary>
        private string workFolder;

        public Form1()
        {
            workFolder = Path.Combine(Path.GetTempPath(), "AlbeZo");
            // CreateDirectory does nothing when the folder already exists, so repeated starts
            // reuse it.
            Directory.CreateDirectory(workFolder);
            InitializeComponent();
            Text = product.pd_title;
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            // Multiselect is on, and each chosen file is opened in turn. A file that fails is
            // reported and skipped, and the remaining files are still opened.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (string path in openFileDialog.FileNames)
                {
                    OpenSourceFile(path);
                }
            }
        }

        /// <summary>
        /// Reads one .pst/.ost file: adds it with every folder to the folder tree and to the files
        /// the Convert dialog is given. A file that can't be read is reported and left out.
        /// </summary>
        public void OpenSourceFile(string path)
        {
            PersonalStorage storage;
            try
            {
                storage = PersonalStorage.FromFile(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, product.pd_title);
                return;
            }
            sourceFileList file = new sourceFileList();
            file.FilePath = path;
            file.FileName = Path.GetFileNameWithoutExtension(path);
            file.FolderList = new List<clsFolderList>();
            // The node's key is the full file path, so root.Name later gives
            // FolderTreeView_AfterSelect the path. The visible text is just the file name.
            TreeNode root = folderTreeView.Nodes.Add(path, Path.GetFileName(path));
            AddFolders(storage.RootFolder, root, path, file.FolderList);
            root.Expand();
            sourceFiles.Add(file);
        }

        private void AddFolders(FolderInfo parent, TreeNode parentNode, string parentPath, List<clsFolderList> folders)
        {
            foreach (FolderInfo folder in parent.EnumerateFolders())
            {
                clsFolderList entry = new clsFolderList();
                // Example: "C:\mail\a.pst" with Inbox gives "C:\mail\a.pst\Inbox", and a Work
                // subfolder gives "C:\mail\a.pst\Inbox\Work". Parents are added before their
                // children.
                entry.FullPath = parentPath + "\\" + folder.DisplayName;
                entry.folderInfo = folder;
                folders.Add(entry);
                TreeNode node = parentNode.Nodes.Add(folder.DisplayName);
                // The Tag holds the folder. The file's root node has no Tag.
                node.Tag = folder;
                AddFolders(folder, node, entry.FullPath, folders);
            }
        }

        private void FolderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a file's root node yields null, so nothing changes.
            FolderInfo folder = e.Node.Tag as FolderInfo;
            if (folder != null)
            {
                TreeNode root = e.Node;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                selectedFile = root.Name;
                ShowFolder(folder);
            }
        }

        /// <summary>
        /// Lists a folder's messages; a row's no is the message's index in loadedMessages.
        /// </summary>
        private void ShowFolder(FolderInfo folder)
        {
            selectedFolder = folder;
            loadedMessages = new List<MapiMessage>();
            List<clsMessageHeader> rows = new List<clsMessageHeader>();
            foreach (MessageInfo info in folder.GetContents())
            {
                // Every message is extracted in full before the list is shown, so a large folder
                // costs time and memory up front.
                MapiMessage message = folder.Storage.ExtractMessage(info);
                clsMessageHeader row = new clsMessageHeader();
                // no equals the message's index before it is added; for example, the third message
                // gets 2.
                row.no = loadedMessages.Count;
                row.From = message.SenderName;
                row.Subject = message.Subject;
                row.Date = message.DeliveryTime.ToString();
                loadedMessages.Add(message);
                rows.Add(row);
            }
            // The source and the field share the same list instance.
            messageSource.MessageList = loadedMessages;
            messageListView.SetObjects(rows);
        }

        private void ConvertButton_Click(object sender, EventArgs e)
        {
            // A new dialog is built on each click and receives every opened file, not just the
            // selected one.
            SaveData dialog = new SaveData();
            dialog.sourceFileListData = sourceFiles;
            dialog.ProductInfo = product;
            dialog.tempPath = workFolder;
            dialog.ShowDialog(this);
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            RightExportItems dialog = new RightExportItems();
            // With no folder selected, the folder fields stay unset, but the current message list
            // is still passed.
            if (selectedFolder != null)
            {
                dialog.SelectedFolder = selectedFolder.RetrieveFullPath();
                dialog.folderClass = selectedFolder.ContainerClass;
                dialog.SourceOSTPath = selectedFile;
                dialog.DestinationStoreName = Path.GetFileNameWithoutExtension(dialog.SourceOSTPath);
            }
            dialog.tempMessageList = loadedMessages;
            dialog.objectListView1 = messageListView;
            dialog.ProductInfo = product;
            dialog.tempPath = workFolder;
            dialog.ShowDialog(this);
        }

        private void WriteAttachmentFile(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
        }

        private string ConvertRtfToHtml(string rtf)
        {
            return RtfPipe.Rtf.ToHtml(rtf);
        }

        private sealed class MessageSource
        {
            public List<MapiMessage> MessageList;
        }

        /// <summary>
        /// The attachment list's images, one for each file type: the system's icon for the file
        /// where there is one, else a blank image.
        /// </summary>
        private sealed class FileIconList
        {
            public readonly ImageList Images = new ImageList();

            public int AddFileIcon(string path)
            {
                // The key is the lower-cased extension, so "Report.PDF" and "x.pdf" share one
                // image.
                string type = Path.GetExtension(path).ToLowerInvariant();
                if (!Images.Images.ContainsKey(type))
                {
                    Image image;
                    try
                    {
                        // ExtractAssociatedIcon throws for a path that does not exist, which leads
                        // to the blank 16×16 image.
                        image = Icon.ExtractAssociatedIcon(path).ToBitmap();
                    }
                    catch
                    {
                        image = new Bitmap(16, 16);
                    }
                    Images.Images.Add(type, image);
                }
                // The index is looked up by key, so it is correct both for a new image and for one
                // added earlier.
                return Images.Images.IndexOfKey(type);
            }
        }
    }
}
