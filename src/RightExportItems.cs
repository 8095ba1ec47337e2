/*
 * Exports messages already held in memory (tempMessageList) to a PST store or to EML, MSG, HTML,
 * MBOX or EMLX files under a folder the user picks. The caller sets the public properties before
 * the form is shown. Load, and the "items" radio buttons, fill ExportItemIndex with positions into
 * tempMessageList, and the format radio buttons set FileType. Continue starts a BackgroundWorker
 * running LoadData, which walks ExportItemIndex, writes each item and sends progress to the
 * controls through Invoke. The shared cancelRequested flag is checked before each item, and a PST
 * export must call CreatePST, AddFolder and initFolder in that order before adding messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using BrightIdeasSoftware;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using MRG.Controls.UI;
using System.Threading;
using System.Collections;
using System.Text.RegularExpressions;

namespace AlbeZo
{
    /// <summary>
    /// The caller must set tempMessageList, ProductInfo, SourceOSTPath, SelectedFolder and the
    /// other public properties before the form loads, because the Load handler already enumerates
    /// tempMessageList and LoadData reads all of them from a worker thread.
    /// </summary>
    public class RightExportItems : Form
    {

        /// <summary>
        /// Holds one of "PST", "EML", "MSG", "HTML", "MBOX" or "EMLX", written by the format radio
        /// handlers. LoadData compares it by exact string, so a new format needs both a handler
        /// that sets the string and a block that tests for it.
        /// </summary>
        string FileType;
        /// <summary>
        /// Empty until BrowseButton_Click sets it, and Continue refuses to start while it is empty.
        /// After a browse it is the picked folder plus a fresh "Converted_" subfolder, ending in a
        /// backslash.
        /// </summary>
        string outputpath;
        string PSTname = "";

        Thread thrUpdateWorkers;
        ThreadStart threadStart;
        /// <summary>
        /// Cancellation flag, 0 or 1: set to 1 by Cancel and by form closing on the UI thread,
        /// reset to 0 by Continue, and read by the worker before each item.
        /// </summary>
        int cancelRequested;
        /// <summary>
        /// Opened only for an MBOX export; each message is appended to it as it is converted, and
        /// it is closed once the loop ends.
        /// </summary>
        StreamWriter mboxWriter;

        #region ( PST Variable )
        /// <summary>
        /// Set by CreatePST, then walked by AddFolder and initFolder and disposed by ReleaseStore.
        /// It stays null for the file formats.
        /// </summary>
        PersonalStorage CreatedPersonalStore;
        /// <summary>
        /// The folder that PST messages are added to, chosen by initFolder from SelectedFolder.
        /// </summary>
        FolderInfo PSTCurrentFolder;
        /// <summary>
        /// For a PST export this is split on the directory separator into a folder hierarchy. For
        /// the file formats CleanFolderName flattens it into one directory name, so "Inbox\Work"
        /// becomes "InboxWork".
        /// </summary>
        public string SelectedFolder { get; set; }
        /// <summary>
        /// Any value other than "PRO" shows an extra message on Continue and stops every export
        /// loop after its 29th item.
        /// </summary>
        public string SoftwareAs { get; set; }
        /// <summary>
        /// Used both as the PST file name base in getPSTPath and as the store display name in
        /// CreatePST. An empty name skips the rename and the standard folders.
        /// </summary>
        public string DestinationStoreName { get; set; }

        /// <summary>
        /// LoadData does nothing at all unless a file exists at this path; nothing else in this
        /// class reads it.
        /// </summary>
        public string SourceOSTPath { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// The messages that can be exported, addressed by position. When it is empty the export
        /// blocks are skipped, but the completion message is still shown.
        /// </summary>
        public List<MapiMessage> tempMessageList { get; set; }
        /// <summary>
        /// Positions into tempMessageList in export order. The handlers replace it as a whole list,
        /// and its count sets the progress bar maximum and the "of N" in the progress text.
        /// </summary>
        public List<int> ExportItemIndex { get; set; }
        /// <summary>
        /// The list view whose selected positions or checked rows decide which messages the
        /// "selected" and "checked" choices export.
        /// </summary>
        public FastObjectListView objectListView1 { get; set; }
        /// <summary>
        /// Its pd_title is the caption of every message box here, so it must be set before any
        /// prompt can appear.
        /// </summary>
        public Product ProductInfo { get; set; }
        public string tempPath { get; set; }

        /// <summary>
        /// The container class for the PST target folder; AddFolder maps some variants onto one
        /// class before creating folders.
        /// </summary>
        public string folderClass { get; set; }
        #endregion

        private IContainer components = null;
        private RadioButton radioPST;
        private RadioButton radioEML;
        private RadioButton radioMSG;
        private TextBox txtOutputPath;
        private GroupBox formatGroupBox;
        private GroupBox destinationGroupBox;
        private LinkLabel destinationLinkLabel;
        private Button browseButton;
        private Button continueButton;
        private Button closeButton;
        private LinkLabel statusLinkLabel;
        private ProgressBar progressBar1;
        private Label progresslabell;
        private FolderBrowserDialog folderBrowserDialog1;
        private LinkLabel percentagelabell;
        private LinkLabel formatLinkLabel;
        private RadioButton radioHTML;
        private RadioButton radioMBOX;
        private RadioButton radioEMLX;
        private GroupBox itemsGroupBox;
        private RadioButton radioAllItems;
        private RadioButton radioSelectedItems;
        private RadioButton radioCheckedItems;
        private Panel loadingPanel;
        private LoadingCircle loadingCircle1;
        private Label loadingLabel;

        /// <summary>
        /// FileType starts as "PST" to match radioPST, which the designer checks before its handler
        /// is attached, so the handler does not run for that initial state.
        /// </summary>
        public RightExportItems()
        {
            FileType = "PST";
            outputpath = "";
            InitializeComponent();
        }

        /// <summary>
        /// Like the other format handlers, it does not read Checked, so it runs whenever this
        /// button's state changes, on uncheck as well as on check.
        /// </summary>
        private void EmlRadio_CheckedChanged(object sender, EventArgs e)
        {
            FileType = "EML";
        }

        /// <summary>
        /// Checks the destination and then hands the work to a BackgroundWorker. LoadData runs off
        /// the UI thread and disables the Continue button itself.
        /// </summary>
        private void ContinueButton_Click(object sender, EventArgs e)
        {
            try
            {
                cancelRequested = 0;
                // continueButton is labelled "Continue" in the designer. FileType starts as "PST", so
                // this branch is taken unless the button text changes; any other text just closes
                // the form.
                if (FileType != "" && continueButton.Text == "Continue")
                {
                    // No destination folder specified
                    if (outputpath == "")
                    {
                        MessageBox.Show("Select a destination folder.", ProductInfo.pd_title);
                        return;
                    }

                    // This branch shows a message but does not return, so the export still starts;
                    // the loops in LoadData then stop after 29 items.
                    if (SoftwareAs != "PRO")
                    {
                        MessageBox.Show("Select a export format.", ProductInfo.pd_title);
                    }

                    // Start conversion operation
                    try
                    {
                        // No RunWorkerCompleted handler is attached; LoadData restores the
                        // controls and reports errors itself. An exception escaping DoWork would
                        // go to the worker's Error result, which nothing reads.
                        var worker = new BackgroundWorker();
                        worker.DoWork += LoadData;
                        worker.RunWorkerAsync();
                    }
                    catch { }
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ProductInfo.pd_title);
            }
        }


        /// <summary>
        /// Runs on the worker thread, so every control access goes through Invoke, which waits for
        /// the UI thread; the else branches only matter if this is called directly on the UI
        /// thread. If SourceOSTPath does not exist it returns without touching the form. Each
        /// format block builds a path per item, writes the file, and catches and skips a failing
        /// item, so one bad message never stops the run.
        /// </summary>
        public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            if (File.Exists(SourceOSTPath))
            {
                try
                {
                    if (continueButton.InvokeRequired)
                    {
                        continueButton.Invoke((MethodInvoker)delegate ()
                        {
                            // Running on the UI thread
                            continueButton.Enabled = false;
                            // Values set later are the running count i, which starts at 1 and
                            // cannot pass ExportItemIndex.Count, so the bar never goes past this
                            // maximum.
                            progressBar1.Maximum = ExportItemIndex.Count;
                            loadingPanel.Visible = true;
                            loadingCircle1.Active = true;
                        });

                    }
                    else
                    {
                        // Running on the UI thread
                        continueButton.Enabled = false;
                        progressBar1.Maximum = ExportItemIndex.Count;
                        loadingPanel.Visible = true;
                        loadingCircle1.Active = true;
                    }

                    // Only the block whose FileType string matches runs, because FileType holds a
                    // single value.
                    if (tempMessageList.Count > 0)
                    {
                        #region Exporting PST

                        // CreatePST must run first because AddFolder and initFolder read
                        // CreatedPersonalStore. AddFolder builds the SelectedFolder hierarchy with
                        // the right container class, and initFolder walks the same path again to
                        // set PSTCurrentFolder for AddMessage.
                        if (FileType == "PST")
                        {
                            this.CreatePST(getPSTPath(this.PSTname), this.DestinationStoreName);
                            this.AddFolder(this.SelectedFolder, this.folderClass);
                            this.initFolder(this.SelectedFolder);
                            try
                            {
                                // counter is the number of items being exported. With 200
                                // messages and 5 selected, the label reads "Exporting...3 of 5".
                                var counter = this.ExportItemIndex.Count;
                                var i = 0;
                                foreach (var index in this.ExportItemIndex)
                                {
                                    // Checked before each item, so a cancel lets the current item
                                    // finish and then stops the loop.
                                    if (cancelRequested == 1) break;
                                    var item = tempMessageList[index];
                                    i++;
                                    // i is counted before this test, so items 1 to 29 are written
                                    // and the 30th ends the loop. For example, with 100 items
                                    // selected and no "PRO", 29 are exported and the last label
                                    // reads "Exporting...29 of 100".
                                    if ((this.SoftwareAs != "PRO") && (i > 29))
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // If AddMessage throws, the catch below skips the progress
                                        // update too, so the bar does not move for that item.
                                        PSTCurrentFolder.AddMessage(item);

                                        if (progresslabell.InvokeRequired)
                                        {
                                            // Invoke blocks the worker until the UI thread has run
                                            // this delegate. It captures this iteration's i and
                                            // item, and an item with a null subject moves the bar
                                            // but leaves the previous text.
                                            progresslabell.Invoke((MethodInvoker)delegate ()
                                            {
                                                // Running on the UI thread
                                                progressBar1.Value = i;
                                                if (item.Subject != null)
                                                    progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                            });
                                        }
                                        else
                                        {
                                            if (item.Subject != null)
                                                progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }

                        #endregion

                        #region Exporting EML

                        if (FileType == "EML")
                        {
                            // Each export writes into one directory under outputpath named after
                            // the cleaned folder name. CreateDirectory also succeeds when the
                            // directory already exists, so files from a second run into the same
                            // folder land beside the first.
                            string savepath = outputpath + "\\" + CleanFolderName(SelectedFolder);
                            Directory.CreateDirectory(savepath);
                            try
                            {
                                var counter = this.ExportItemIndex.Count;
                                var i = 0;
                                foreach (var index in this.ExportItemIndex)
                                {
                                    if (cancelRequested == 1) break;
                                    var item = tempMessageList[index];
                                    i++;
                                    if ((this.SoftwareAs != "PRO") && (i > 29))
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // A case-insensitive substring test on the message class
                                        // skips contacts, calendar items and journal-type items,
                                        // while the progress still advances for them. For example,
                                        // "IPM.Schedule.Meeting.Request" lowered contains
                                        // "meeting", so it is skipped. A null MessageClass throws,
                                        // and the item is skipped by the catch.
                                        if (!item.MessageClass.ToLower().Contains("contact") &&
                                            !item.MessageClass.ToLower().Contains("appointment") &&
                                            !item.MessageClass.ToLower().Contains("activity") &&
                                            !item.MessageClass.ToLower().Contains("calendar") &&
                                            !item.MessageClass.ToLower().Contains("meeting"))
                                        {
                                            var file = item.Subject;
                                            // A null subject becomes an empty name, so the file is
                                            // named by the running number alone, e.g. "7.eml".
                                            if (string.IsNullOrEmpty(file))
                                                file = "";

                                            // Strips characters from the subject so it can serve
                                            // as a file name. The running number i is appended
                                            // later, so two items with the same subject still get
                                            // separate files, such as "Report3.eml" and
                                            // "Report4.eml".
                                            file = file.Replace("'", "");
                                            file = file.Replace("#", "");
                                            file = file.Replace("%", "");
                                            file = file.Replace(@"\'", "");
                                            file = file.Replace(@"\", "");
                                            file = file.Replace("/", "");
                                            file = file.Replace("\"", "");
                                            file = file.Replace(":", "");
                                            file = file.Replace("*", "");
                                            file = file.Replace("?", "");
                                            file = file.Replace("|", "");

                                            // The length test covers the directory, separator,
                                            // subject and number, but not the extension. For
                                            // example, with a 230-character savepath, a
                                            // 30-character subject and i = 12, the total is
                                            // 230+1+30+2 = 263, which is over 250, so the subject
                                            // is cut to its first 25 characters.
                                            if (this.GetPathLength(savepath + "\\" + file + i.ToString()) > 250)
                                            {
                                                file = file.Substring(0, Math.Min(25, file.Length));
                                            }

                                            string bodyType = "";
                                            string body = "";
                                            // The body goes to CreateMimeFile as text plus a type
                                            // tag: HTML is passed as is, and plain text is tagged
                                            // "Base64", which CreateMimeFile only uses to pick a
                                            // text/plain part.
                                            if (item.BodyType == BodyContentType.Html)
                                            {
                                                bodyType = "Html";
                                                body = item.BodyHtml;
                                            }
                                            else if (item.BodyType == BodyContentType.PlainText)
                                            {
                                                bodyType = "Base64";
                                                body = item.Body;
                                            }
                                            else
                                            {
                                                // CreateMimeFile has branches only for "Base64" and
                                                // "Html", so an RTF body goes as HTML.
                                                bodyType = "Html";
                                                // RtfPipe converts the RTF body into an HTML string.
                                                body = RtfPipe.Rtf.ToHtml(item.BodyRtf);
                                            }

                                            string attachments = "";
                                            // Each attachment is written to the system temp folder
                                            // under its own file name, and the paths are joined
                                            // with CRLF for CreateMimeFile to split and read back.
                                            // A null or invalid attachment name makes Path.Combine
                                            // or the write throw, and the catch skips that
                                            // attachment.
                                            if (item.Attachments.Count > 0)
                                            {
                                                foreach (MapiAttachment attachment in item.Attachments)
                                                {
                                                    try
                                                    {
                                                        string attachmentPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(attachment.FileName));
                                                        ByteArrayToFile(attachmentPath, attachment.BinaryData);
                                                        attachments = attachments + attachmentPath + "\r\n";
                                                    }
                                                    catch { }
                                                }
                                            }

                                            // Built as "Name<address>" so CreateMimeFile can split
                                            // it on "<". With no sender address it stays the bare
                                            // display name.
                                            string fromAddress = item.SenderName;
                                            if (item.SenderEmailAddress != "" && item.SenderEmailAddress != null)
                                            {
                                                fromAddress = fromAddress + "<" + item.SenderEmailAddress + ">";
                                            }

                                            string toAddress = "";
                                            string ccAddress = "";
                                            string bccAddress = "";
                                            // Each To, Cc or Bcc recipient is appended as
                                            // "Name<address>;". The trailing semicolon leaves an
                                            // empty last piece that CreateMimeFile skips, and any
                                            // other recipient type is left out.
                                            foreach (MapiRecipient recipient in item.Recipients)
                                            {
                                                if (recipient.RecipientType == MapiRecipientType.MAPI_TO)
                                                {
                                                    toAddress = toAddress + recipient.DisplayName + "<" + recipient.EmailAddress + ">;";
                                                }
                                                if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                                                {
                                                    ccAddress = ccAddress + recipient.DisplayName + "<" + recipient.EmailAddress + ">;";
                                                }
                                                if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
                                                {
                                                    bccAddress = bccAddress + recipient.DisplayName + "<" + recipient.EmailAddress + ">;";
                                                }
                                            }

                                            // The delivery time is turned into text with the
                                            // current culture, and CreateMimeFile parses it back
                                            // with DateTime.Parse under that same culture.
                                            CreateMimeFile(savepath + "\\" + file + i.ToString() + ".eml", item.Headers.ToString(), body, bodyType, attachments, fromAddress, toAddress, ccAddress, bccAddress, item.DeliveryTime.ToString(), item.Subject);
                                        }

                                        if (progresslabell.InvokeRequired)
                                        {
                                            progresslabell.Invoke((MethodInvoker)delegate ()
                                            {
                                                // Running on the UI thread
                                                progressBar1.Value = i;
                                                if (item.Subject != null)
                                                    progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                            });
                                        }
                                        else
                                        {
                                            if (item.Subject != null)
                                                progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }

                        #endregion

                        #region Exporting Outlook Format
                        if (FileType == "MSG")
                        {
                            // Unlike the EML, HTML, MBOX and EMLX blocks, this one has no
                            // message-class filter, so contacts and calendar items are saved as
                            // .msg files too.
                            string savepath = outputpath + "\\" + CleanFolderName(SelectedFolder);
                            Directory.CreateDirectory(savepath);
                            try
                            {

                                var counter = this.ExportItemIndex.Count;
                                var i = 0;
                                foreach (var index in this.ExportItemIndex)
                                {
                                    if (cancelRequested == 1) break;
                                    var item = tempMessageList[index];
                                    i++;
                                    if ((this.SoftwareAs != "PRO") && (i > 29))
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        var file = item.Subject;
                                        if (string.IsNullOrEmpty(file))
                                            file = "";

                                        file = file.Replace("'", "");
                                        file = file.Replace("#", "");
                                        file = file.Replace("%", "");
                                        file = file.Replace(@"\'", "");
                                        file = file.Replace(@"\", "");
                                        file = file.Replace("/", "");
                                        file = file.Replace("\"", "");
                                        file = file.Replace(":", "");
                                        file = file.Replace("*", "");
                                        file = file.Replace("?", "");
                                        file = file.Replace("|", "");

                                        if (this.GetPathLength(savepath + "\\" + file + i.ToString()) > 250)
                                        {
                                            file = file.Substring(0, Math.Min(25, file.Length));
                                        }

                                        // Saves with no save options, so the message is written as
                                        // a .msg file.
                                        item.Save(savepath + @"\" + file + i.ToString() + ".msg");

                                        if (progresslabell.InvokeRequired)
                                        {
                                            progresslabell.Invoke((MethodInvoker)delegate ()
                                            {
                                                // Running on the UI thread
                                                progressBar1.Value = i;
                                                if (item.Subject != null)
                                                    progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                            });
                                        }
                                        else
                                        {
                                            if (item.Subject != null)
                                                progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                        }

                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                        #endregion

                        #region Exporting HTML
                        // Same naming, filter and progress steps as EML, but the library writes
                        // the HTML through SaveOptions.DefaultHtml.
                        if (FileType == "HTML")
                        {
                            string savepath = outputpath + "\\" + CleanFolderName(SelectedFolder);
                            Directory.CreateDirectory(savepath);
                            try
                            {
                                var counter = this.ExportItemIndex.Count;
                                var i = 0;
                                foreach (var index in this.ExportItemIndex)
                                {
                                    if (cancelRequested == 1) break;
                                    var item = tempMessageList[index];
                                    i++;
                                    if ((this.SoftwareAs != "PRO") && (i > 29))
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        if (!item.MessageClass.ToLower().Contains("contact") &&
                                            !item.MessageClass.ToLower().Contains("appointment") &&
                                            !item.MessageClass.ToLower().Contains("activity") &&
                                            !item.MessageClass.ToLower().Contains("calendar") &&
                                            !item.MessageClass.ToLower().Contains("meeting"))
                                        {
                                            var file = item.Subject;
                                            if (string.IsNullOrEmpty(file))
                                                file = "";

                                            file = file.Replace("'", "");
                                            file = file.Replace("#", "");
                                            file = file.Replace("%", "");
                                            file = file.Replace(@"\'", "");
                                            file = file.Replace(@"\", "");
                                            file = file.Replace("/", "");
                                            file = file.Replace("\"", "");
                                            file = file.Replace(":", "");
                                            file = file.Replace("*", "");
                                            file = file.Replace("?", "");
                                            file = file.Replace("|", "");

                                            if (this.GetPathLength(savepath + "\\" + file + i.ToString()) > 250)
                                            {
                                                file = file.Substring(0, Math.Min(25, file.Length));
                                            }

                                            item.Save(savepath + @"\" + file + i.ToString() + ".html", SaveOptions.DefaultHtml);
                                        }

                                        if (progresslabell.InvokeRequired)
                                        {
                                            progresslabell.Invoke((MethodInvoker)delegate ()
                                            {
                                                // Running on the UI thread
                                                progressBar1.Value = i;
                                                if (item.Subject != null)
                                                    progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                            });

                                        }
                                        else
                                        {
                                            if (item.Subject != null)
                                                progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                        #endregion

                        #region Exporting MBOX

                        if (FileType == "MBOX")
                        {
                            string savepath = outputpath + "\\" + CleanFolderName(SelectedFolder);
                            // BrowseButton_Click leaves outputpath ending in a backslash, so
                            // joining it with "\\" gives a doubled separator here. Collapsing it
                            // past the first character keeps the mbox path and di.Name well
                            // formed, and a leading network share prefix whole.
                            savepath = savepath.Substring(0, 1) + savepath.Substring(1).Replace(@"\\", @"\");
                            // di.Name is the last component of savepath, which is the cleaned
                            // folder name, so the mailbox is written inside that directory as, for
                            // example, "InboxWork.mbox". Dots and slashes are removed from it
                            // first.
                            DirectoryInfo di = Directory.CreateDirectory(savepath);
                            string mboxName = di.Name;
                            mboxName = mboxName.Replace("/", "");
                            mboxName = mboxName.Replace(".", "");
                            mboxName = mboxName.Replace(@"\", "");
                            mboxName = mboxName.Replace(@"\'", "");
                            string mboxPath = savepath + @"\" + mboxName + ".mbox";
                            // This StreamWriter overload creates or overwrites the file and writes
                            // UTF-8.
                            mboxWriter = new System.IO.StreamWriter(mboxPath);
                            try
                            {
                                var counter = this.ExportItemIndex.Count;
                                var i = 0;
                                foreach (var index in this.ExportItemIndex)
                                {
                                    if (cancelRequested == 1) break;
                                    var item = tempMessageList[index];
                                    i++;
                                    if ((this.SoftwareAs != "PRO") && (i > 29))
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        if (!item.MessageClass.ToLower().Contains("contact") &&
                                            !item.MessageClass.ToLower().Contains("appointment") &&
                                            !item.MessageClass.ToLower().Contains("activity") &&
                                            !item.MessageClass.ToLower().Contains("calendar") &&
                                            !item.MessageClass.ToLower().Contains("meeting"))
                                        {
                                            var file = item.Subject;
                                            if (string.IsNullOrEmpty(file))
                                                file = "";

                                            file = file.Replace("'", "");
                                            file = file.Replace("#", "");
                                            file = file.Replace("%", "");
                                            file = file.Replace(@"\'", "");
                                            file = file.Replace(@"\", "");
                                            file = file.Replace("/", "");
                                            file = file.Replace("\"", "");
                                            file = file.Replace(":", "");
                                            file = file.Replace("*", "");
                                            file = file.Replace("?", "");
                                            file = file.Replace("|", "");

                                            if (this.GetPathLength(savepath + "\\" + file + i.ToString()) > 250)
                                            {
                                                file = file.Substring(0, Math.Min(25, file.Length));
                                            }

                                            // Each message is first saved as a separate .eml
                                            // beside the mailbox, read back in full, appended, and
                                            // then deleted. If the save fails, the File.Exists
                                            // test skips the append for that item.
                                            item.Save(savepath + @"\" + file + i.ToString() + ".eml", Aspose.Email.SaveOptions.DefaultEml);
                                            try
                                            {
                                                if (File.Exists(savepath + @"\" + file + i.ToString() + ".eml"))
                                                {
                                                    // Each record starts with a "From MAILER-DAEMON "
                                                    // line and ends with an extra "\n", which gives a
                                                    // blank line before the next separator.
                                                    string separator = "From MAILER-DAEMON ";

                                                    string filePath = savepath + @"\" + file + i.ToString() + ".eml";
                                                    StreamReader reader = new StreamReader(filePath);
                                                    string record = reader.ReadToEnd(); // Read existing contents
                                                    reader.Close();
                                                    // A body line starting "From " (after any ">") gets
                                                    // one more ">", so readers don't split there.
                                                    record = Regex.Replace(record, "^(>*From )", ">$1", RegexOptions.Multiline);
                                                    mboxWriter.Write(separator);
                                                    mboxWriter.Write("\n");
                                                    mboxWriter.Write(record);
                                                    mboxWriter.Write("\n");
                                                    File.Delete(filePath);
                                                }
                                            }
                                            catch
                                            {

                                            }
                                        }

                                        if (progresslabell.InvokeRequired)
                                        {
                                            progresslabell.Invoke((MethodInvoker)delegate ()
                                            {
                                                // Running on the UI thread
                                                progressBar1.Value = i;
                                                if (item.Subject != null)
                                                    progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                            });
                                        }
                                        else
                                        {
                                            if (item.Subject != null)
                                                progresslabell.Text = "Exporting..." + i +
                                                                        " of " + counter + ": " +
                                                                        item.Subject + "...";
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                            // Reached after a cancel or any caught failure in the loop, because
                            // the loop's exceptions are swallowed above, so the mailbox file is
                            // closed in those cases too.
                            mboxWriter.Close();
                        }
                        else
                        {
                            // Nested under the MBOX else, but since FileType holds one value it
                            // acts as a separate format block with the same steps as HTML.
                            if (FileType == "EMLX")
                            {
                                string savepath = outputpath + "\\" + CleanFolderName(SelectedFolder);
                                Directory.CreateDirectory(savepath);
                                try
                                {
                                    var counter = this.ExportItemIndex.Count;
                                    var i = 0;
                                    foreach (var index in this.ExportItemIndex)
                                    {
                                        if (cancelRequested == 1) break;
                                        var item = tempMessageList[index];
                                        i++;
                                        if ((this.SoftwareAs != "PRO") && (i > 29))
                                        {
                                            break;
                                        }

                                        try
                                        {
                                            if (!item.MessageClass.ToLower().Contains("contact") &&
                                                !item.MessageClass.ToLower().Contains("appointment") &&
                                                !item.MessageClass.ToLower().Contains("activity") &&
                                                !item.MessageClass.ToLower().Contains("calendar") &&
                                                !item.MessageClass.ToLower().Contains("meeting"))
                                            {
                                                var file = item.Subject;
                                                if (string.IsNullOrEmpty(file))
                                                    file = "";

                                                file = file.Replace("'", "");
                                                file = file.Replace("#", "");
                                                file = file.Replace("%", "");
                                                file = file.Replace(@"\'", "");
                                                file = file.Replace(@"\", "");
                                                file = file.Replace("/", "");
                                                file = file.Replace("\"", "");
                                                file = file.Replace(":", "");
                                                file = file.Replace("*", "");
                                                file = file.Replace("?", "");
                                                file = file.Replace("|", "");

                                                if (this.GetPathLength(savepath + "\\" + file + i.ToString()) > 250)
                                                {
                                                    file = file.Substring(0, Math.Min(25, file.Length));
                                                }

                                                // Uses save options built for
                                                // MailMessageSaveType.EmlxFormat.
                                                item.Save(savepath + @"\" + file + i.ToString() + ".emlx", SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                                            }

                                            if (progresslabell.InvokeRequired)
                                            {
                                                progresslabell.Invoke((MethodInvoker)delegate ()
                                                {
                                                    // Running on the UI thread
                                                    progressBar1.Value = i;
                                                    if (item.Subject != null)
                                                        progresslabell.Text = "Exporting..." + i +
                                                                            " of " + counter + ": " +
                                                                            item.Subject + "...";
                                                });
                                            }
                                            else
                                            {
                                                if (item.Subject != null)
                                                    progresslabell.Text = "Exporting..." + i +
                                                                            " of " + counter + ": " +
                                                                            item.Subject + "...";
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                catch { }
                            }
                        }
                        #endregion
                    }

                    // Runs whether the loop finished, was cancelled or skipped failing items, and
                    // always shows the same completion text. The message box inside Invoke keeps
                    // the worker waiting until it is dismissed, and Process.Start then opens
                    // outputpath through the shell.
                    if (continueButton.InvokeRequired)
                    {
                        continueButton.Invoke((MethodInvoker)delegate ()
                        {
                            // Running on the UI thread
                            continueButton.Enabled = true;
                            progressBar1.Value = 0;
                            percentagelabell.Text = "";
                            loadingPanel.Visible = false;
                            loadingCircle1.Active = false;
                            progresslabell.Text = "Data has been successfully exported. Please check the destination folder..";
                            MessageBox.Show("Data has been successfully exported. Please check the destination folder..", ProductInfo.pd_title);
                            System.Diagnostics.Process.Start(outputpath);

                        });

                    }
                    else
                    {
                        // Running on the UI thread
                        continueButton.Enabled = true;
                        progressBar1.Value = 0;
                        percentagelabell.Text = "";
                        loadingPanel.Visible = false;
                        loadingCircle1.Active = false;
                        progresslabell.Text = "Data has been successfully exported. Please check the destination folder..";
                        MessageBox.Show("Data has been successfully exported. Please check the destination folder..", ProductInfo.pd_title);
                        System.Diagnostics.Process.Start(outputpath);
                    }

                    // Called for every format. For the file formats CreatedPersonalStore is null,
                    // and ReleaseStore's own catch absorbs the resulting exception.
                    ReleaseStore();
                }
                catch (Exception ex)
                {
                    // A failure releases the store too and, while the dialog is still locked,
                    // unlocks it and says why.
                    ReleaseStore();
                    continueButton.Invoke((MethodInvoker)delegate ()
                    {
                        // The check skips the cleanup when the completion block already re-enabled
                        // the button, for example when the failure came from Process.Start.
                        if (!continueButton.Enabled)
                        {
                            continueButton.Enabled = true;
                            loadingPanel.Visible = false;
                            loadingCircle1.Active = false;
                            MessageBox.Show(ex.Message, ProductInfo.pd_title);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Removes the same characters as the per-item file names, which flattens a nested path
        /// into one directory name; for example "Inbox\Q1: Plans" becomes "InboxQ1 Plans". A null
        /// name throws, and the exception reaches LoadData's outer catch.
        /// </summary>
        private string CleanFolderName(string folderName)
        {
            folderName = folderName.Replace("'", "");
            folderName = folderName.Replace("#", "");
            folderName = folderName.Replace("%", "");
            folderName = folderName.Replace(@"\'", "");
            folderName = folderName.Replace(@"\", "");
            folderName = folderName.Replace("/", "");
            folderName = folderName.Replace("\"", "");
            folderName = folderName.Replace(":", "");
            folderName = folderName.Replace("*", "");
            folderName = folderName.Replace("?", "");
            folderName = folderName.Replace("|", "");

            return folderName.Replace(@"\", string.Empty);
        }

        /// <summary>
        /// FileMode.Create truncates any existing file with that name. On any failure it writes the
        /// exception to the console and returns false; the EML block does not check the result and
        /// lists the path anyway.
        /// </summary>
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                using (var _FileStream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
                {
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                }
                return true;
            }
            catch (Exception _Exception)
            {
                Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
            }
            return false;
        }

        /// <summary>
        /// Walks SelectedFolder from the store root one segment at a time. It reuses a child with
        /// an equal display name (the last match wins if several match) or else adds a plain
        /// subfolder, and the result becomes PSTCurrentFolder. Because AddFolder already built the
        /// same path, each segment is normally found here. The return statement sits outside the
        /// try, so a null PSTCurrentFolder throws to the caller.
        /// </summary>
        public string initFolder(string FolderPath)
        {
            try
            {
                string[] Folders = FolderPath.Split(System.IO.Path.DirectorySeparatorChar);


                FolderInfo f = CreatedPersonalStore.RootFolder;
                foreach (string segment in Folders)
                {
                    if (CreatedPersonalStore != null)
                    {
                        try
                        {
                            var fs = f.EnumerateFolders();
                            bool foundExistingFolder = false;
                            foreach (var fi in fs)
                            {
                                if (fi.DisplayName == segment)
                                {
                                    foundExistingFolder = true;
                                    f = fi;
                                }
                            }
                            if (!foundExistingFolder)
                                f = f.AddSubFolder(segment);
                        }
                        catch { }
                    }
                }
                PSTCurrentFolder = f;
            }
            catch { }
            return PSTCurrentFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Creates a new Unicode PST at pstPath, or opens an existing file writable. The store is
        /// renamed and the standard folders are created only when a store name is given. A failure
        /// while creating the standard folders stops the rest of them and is ignored.
        /// </summary>
        public void CreatePST(string pstPath, string PSTStoreName)
        {

            if (!File.Exists(pstPath))
                CreatedPersonalStore = PersonalStorage.Create(pstPath, FileFormatVersion.Unicode);
            else
                CreatedPersonalStore = PersonalStorage.FromFile(pstPath, true);

            // A null store name also passes this test, because only the empty string is excluded.
            if (PSTStoreName != "")
            {
                CreatedPersonalStore.Store.ChangeDisplayName(PSTStoreName);
                try
                {
                    // Creating the standard folders first means a later AddFolder call with a path
                    // starting "Inbox" or "Calendar" finds and reuses these folders by display
                    // name instead of adding duplicates. The first failing call skips all the ones
                    // after it.
                    CreatedPersonalStore.CreatePredefinedFolder("Calendar", StandardIpmFolder.Appointments);
                    CreatedPersonalStore.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                    CreatedPersonalStore.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                    CreatedPersonalStore.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    CreatedPersonalStore.CreatePredefinedFolder("Outbox", StandardIpmFolder.Outbox);
                    CreatedPersonalStore.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems);
                    CreatedPersonalStore.CreatePredefinedFolder("Drafts", StandardIpmFolder.Drafts);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Disposing the store ends the PST session. Any exception, including the one from a null
        /// store, is swallowed, so this can be called after every export and after a failure.
        /// </summary>
        public void ReleaseStore()
        {
            try
            {
                CreatedPersonalStore.Dispose();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Normalises the container class, then creates each missing segment of folderPath under
        /// the store root with that class and reuses existing ones. For example, ".Calendar"
        /// becomes "IPF.Appointment" and "IPM.DistList" becomes "IPF.Contact", while other values
        /// pass through unchanged. The return value is the root's path, not the new folder's.
        /// </summary>
        public string AddFolder(string folderPath, string FolderType)
        {
            string[] Folders = folderPath.Split(System.IO.Path.DirectorySeparatorChar);

            if ((FolderType == "IPF.Appointment") || (FolderType == ".Calendar"))
            {
                FolderType = "IPF.Appointment";
            }
            else if ((FolderType == "IPF.Journal") || (FolderType == "IPM.Activity"))
            {
                FolderType = "IPF.Journal";
            }
            else if ((FolderType == "IPF.Task") || (FolderType == "IPF.Task.Recurring"))
            {
                FolderType = "IPF.Task";
            }
            else if ((FolderType == "IPF.StickyNot") || (FolderType == "IPM.StickyNote"))
            {
                FolderType = "IPF.StickyNote";
            }
            else if ((FolderType == "IPF.Contact") || (FolderType == "IPM.DistList"))
            {
                FolderType = "IPF.Contact";
            }

            FolderInfo f = CreatedPersonalStore.RootFolder;
            foreach (string segment in Folders)
            {
                if (CreatedPersonalStore != null)
                {
                    try
                    {
                        var fs = f.EnumerateFolders();
                        bool foundExistingFolder = false;
                        foreach (var fi in fs)
                        {
                            if (fi.DisplayName == segment)
                            {
                                foundExistingFolder = true;
                                f = fi;
                            }
                        }
                        if (!foundExistingFolder)
                        {
                            // With no class given, the first segment that must be created picks
                            // one by its name, and deeper new segments keep it because FolderType
                            // is no longer empty. For example, a new "Calendar\Holidays" makes
                            // both folders IPF.Appointment, and an unknown name falls back to
                            // IPF.Note.
                            if (FolderType == "")
                            {
                                if (segment == "Inbox")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (segment == "Contacts")
                                {
                                    FolderType = "IPF.Contact";
                                }
                                else if (segment == "Calendar")
                                {
                                    FolderType = "IPF.Appointment";
                                }
                                else if (segment == "Journal")
                                {
                                    FolderType = "IPF.Journal";
                                }
                                else if (segment == "Notes")
                                {
                                    FolderType = "IPF.StickyNote";
                                }
                                else if (segment == "Tasks")
                                {
                                    FolderType = "IPF.Task";
                                }
                                else
                                {
                                    FolderType = "IPF.Note";
                                }
                            }

                            // If a segment fails, the catch leaves f unchanged, so the next
                            // segment is created under the previous folder.
                            f = f.AddSubFolder(segment, FolderType);
                        }
                    }
                    catch { }
                }
            }
            return CreatedPersonalStore.RootFolder.RetrieveFullPath();
        }

        #region (Mail Export)  
        /// <summary>
        /// Writes a multipart/mixed MIME file from the given parts and returns emlPath whether or
        /// not the write succeeded. Each address list is split on ";" and then on "&lt;".
        /// </summary>
        private String CreateMimeFile(string emlPath, string headers, string body, string bodyType, string attachment, string from, string to, string cc, string bcc, string date, string title)
        {
            string attachmentname = "";
            try
            {

                // The MIME model is filled in the order To, From, Cc, Bcc, Date, Subject,
                // attachments and body, and is then written once with ToFile.
                Mime mimeMessage = new Mime();
                MimeEntity mainEntity = mimeMessage.MainEntity;
                mainEntity.To = new AddressList();
                to.Trim();
                if (to != "")
                {
                    // add To recipients
                    try
                    {
                        // A list such as "Pat<p>;Lee<l>;" splits on ";" into two entries and one
                        // empty piece, which is skipped. Each entry is split on "<": "Pat<p>"
                        // gives the name "Pat" and, once ">" is removed, the mailbox "p". An entry
                        // with no "<" is used whole. The try surrounds the whole loop, so one bad
                        // entry drops all the entries after it.
                        string[] tos = Regex.Split(to, ";");

                        foreach (string n in tos)
                        {
                            if (n != "")
                            {
                                var addressParts = Regex.Split(n, "<");
                                int count = 0;
                                string tonamepart = "";
                                string toemailpart = "";
                                count = addressParts.Length;
                                if (count == 1)
                                {
                                    mainEntity.To.Add(new MailboxAddress(n));
                                }
                                else
                                {
                                    if (count > 1)
                                    {
                                        tonamepart = addressParts[0];
                                        toemailpart = addressParts[1];
                                        toemailpart = toemailpart.Replace(">", "");
                                    }
                                    if (tonamepart == toemailpart)
                                    {
                                        mainEntity.To.Add(new MailboxAddress(tonamepart));
                                    }
                                    else
                                    {
                                        mainEntity.To.Add(new MailboxAddress(tonamepart, toemailpart));
                                    }

                                }
                            }
                        }

                    }
                    catch { }
                }

                // From, Cc and Bcc get a list only when their text is non-empty, while To always
                // gets a list, which may be empty.
                if (from != "")
                {
                    //Adding from  

                    try
                    {
                        mainEntity.From = new AddressList();
                        from.Trim();
                        var allfrom = Regex.Split(from, ";");
                        foreach (string n in allfrom)
                        {
                            if (n != "")
                            {
                                var addressParts = Regex.Split(n, "<");
                                int count = 0;
                                string fromnamepart = "";
                                string fromemailpart = "";
                                count = addressParts.Length;
                                if (count == 1)
                                {
                                    mainEntity.From.Add(new MailboxAddress(n));
                                }
                                else
                                {

                                    if (count > 1)
                                    {
                                        fromnamepart = addressParts[0];
                                        fromemailpart = addressParts[1];
                                        fromemailpart = fromemailpart.Replace(">", "");
                                    }
                                    if (fromnamepart == fromemailpart)
                                    {
                                        mainEntity.From.Add(new MailboxAddress(fromnamepart));
                                    }
                                    else
                                    {
                                        mainEntity.From.Add(new MailboxAddress(fromnamepart, fromemailpart));
                                    }

                                }
                            }
                        }
                    }
                    catch { }

                }

                if (cc != "")
                {
                    // adding Cc  
                    try
                    {

                        mainEntity.Cc = new AddressList();
                        cc.Trim();
                        var allcc = Regex.Split(cc, ";");
                        foreach (string n in allcc)
                        {
                            if (n != "")
                            {
                                var addressParts = Regex.Split(n, "<");
                                int count = 0;
                                string ccnamepart = "";
                                string ccemailpart = "";
                                count = addressParts.Length;
                                if (count == 1)
                                {
                                    mainEntity.Cc.Add(new MailboxAddress(n));
                                }
                                else
                                {
                                    if (count > 1)
                                    {
                                        ccnamepart = addressParts[0];
                                        ccemailpart = addressParts[1];
                                        ccemailpart = ccemailpart.Replace(">", "");
                                    }
                                    if (ccnamepart == ccemailpart)
                                    {
                                        mainEntity.Cc.Add(new MailboxAddress(ccnamepart));
                                    }
                                    else
                                    {
                                        mainEntity.Cc.Add(new MailboxAddress(ccnamepart, ccemailpart));
                                    }

                                }
                            }
                        }

                    }
                    catch { }

                }

                if (bcc != "")
                {
                    // adding Bcc  
                    try
                    {
                        mainEntity.Bcc = new AddressList();
                        bcc.Trim();
                        var allbcc = Regex.Split(bcc, ";");
                        foreach (string n in allbcc)
                        {
                            if (n != "")
                            {
                                var addressParts = Regex.Split(n, "<");
                                int count = 0;
                                string bccnamepart = "";
                                string bccemailpart = "";
                                count = addressParts.Length;
                                if (count == 1)
                                {
                                    mainEntity.Bcc.Add(new MailboxAddress(n));
                                }
                                else
                                {
                                    if (count > 1)
                                    {
                                        bccnamepart = addressParts[0];
                                        bccemailpart = addressParts[1];
                                        bccemailpart = bccemailpart.Replace(">", "");
                                    }
                                    if (bccnamepart == bccemailpart)
                                    {
                                        mainEntity.Bcc.Add(new MailboxAddress(bccnamepart));
                                    }
                                    else
                                    {
                                        mainEntity.Bcc.Add(new MailboxAddress(bccnamepart, bccemailpart));
                                    }

                                }
                            }
                        }
                    }
                    catch { }

                }

                // A date that fails to parse under the current culture is ignored, and the
                // library's default is left in place.
                if (date != null)
                {
                    if (date != "")
                    {
                        try
                        {
                            mainEntity.Date = DateTime.Parse(date);
                        }
                        catch { }
                    }
                }

                if (title != null)
                {
                    mainEntity.Subject = title;
                }
                #region ( Adding Atacchement )
                // Each attachment path becomes a base64 application/octet-stream part named after
                // its file. The parts are added before the body, so the body is the last child of
                // the multipart/mixed message. A missing or unreadable file ends the loop, and the
                // remaining attachments are dropped.
                try
                {
                    mainEntity.ContentType = MediaType_enum.Multipart_mixed;
                    if (attachment != "")
                    {
                        var allAttachments = Regex.Split(attachment, "\r\n");
                        foreach (string n in allAttachments)
                        {
                            if (n != "")
                            {
                                attachmentname = Path.GetFileName(n);
                                MimeEntity mimeAttachEntity = mainEntity.ChildEntities.Add();
                                mimeAttachEntity.ContentType = MediaType_enum.Application_octet_stream;
                                mimeAttachEntity.ContentDisposition = ContentDisposition_enum.Attachment;
                                mimeAttachEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                mimeAttachEntity.ContentDisposition_FileName = attachmentname;
                                mimeAttachEntity.DataFromFile(n);
                            }
                        }
                    }
                }
                catch { }
                #endregion
                #region (Body)
                try
                {
                    MimeEntity mimeBodyEntity = mainEntity.ChildEntities.Add();
                    // Both body types are written quoted-printable and inline. Any other tag
                    // leaves the added body part empty.
                    if (bodyType == "Base64")
                    {
                        mimeBodyEntity.ContentType = MediaType_enum.Text_plain;
                        mimeBodyEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        mimeBodyEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        mimeBodyEntity.DataText = body;
                    }
                    else if (bodyType == "Html")
                    {
                        mimeBodyEntity.ContentType = MediaType_enum.Text_html;
                        mimeBodyEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        mimeBodyEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        mimeBodyEntity.DataText = body;
                    }
                }
                catch { }
                #endregion
                // A failed write is swallowed, so the returned emlPath does not show whether a
                // file was written.
                mimeMessage.ToFile(emlPath);
            }
            catch
            {

            }
            return emlPath;
        }

        #endregion

        /// <summary>
        /// A depth-first search that compares each node's FullPath with path before it descends
        /// into the node's children. It returns the first match in that order, or null when there
        /// is none.
        /// </summary>
        public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
        {
            TreeNode foundNode = null;
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == path)
                {
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    foundNode = GetNodeFromPath(node.Nodes, path);
                }
                if (foundNode != null)
                {
                    return foundNode;
                }
            }
            return null;
        }

        /// <summary>
        /// A null path would throw inside the try and give 0; the callers always pass a
        /// concatenated string, so that case does not arise from them.
        /// </summary>
        private int GetPathLength(string path)
        {
            int length = 0;
            try
            {
                length = path.Length;
            }
            catch { }
            return length;
        }

        /// <summary>
        /// Every browse makes a new subfolder named "Converted_" plus the current time in the
        /// current culture's format. Colons, quotes and backslashes are removed, and "/" and "."
        /// become "_", so for example a time "10:05:07" contributes "100507".
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                outputpath = dialog.SelectedPath;
                string dateStamp = DateTime.Now.ToString();
                dateStamp = dateStamp.Replace("'", "");
                dateStamp = dateStamp.Replace(":", "");
                dateStamp = dateStamp.Replace("\\", "");
                dateStamp = dateStamp.Replace("/", "_");
                dateStamp = dateStamp.Replace(".", "_");
                outputpath = outputpath + "\\Converted_" + dateStamp + "\\";
                Directory.CreateDirectory(outputpath);
                txtOutputPath.Text = outputpath;
            }
        }

        /// <summary>
        /// The path is built from outputpath and DestinationStoreName. If that file already exists,
        /// the current time, with slashes, backslashes, quotes and colons removed, is appended to
        /// the name so that a second export in the same folder makes a new PST instead of reopening
        /// the old one.
        /// </summary>
        public string getPSTPath(string pstName)
        {
            string path = outputpath + "\\" + DestinationStoreName + ".pst";
            if (File.Exists(path))
            {
                string dateStamp = DateTime.Now.ToString();
                dateStamp = dateStamp.Replace("'", "");
                dateStamp = dateStamp.Replace("\\", "");
                dateStamp = dateStamp.Replace("/", "");
                dateStamp = dateStamp.Replace(":", "");
                path = outputpath + "\\" + DestinationStoreName + dateStamp + ".pst";
            }
            return path;
        }

        private void PstRadio_CheckedChanged(object sender, EventArgs e)
        {
            FileType = "PST";
        }

        private void EmlxRadio_CheckedChanged(object sender, EventArgs e)
        {
            FileType = "EMLX";
        }

        private void MboxRadio_CheckedChanged(object sender, EventArgs e)
        {
            FileType = "MBOX";
        }

        private void MsgRadio_CheckedChanged(object sender, EventArgs e)
        {
            FileType = "MSG";
        }

        private void HtmlRadio_CheckedChanged(object sender, EventArgs e)
        {
            FileType = "HTML";
        }

        /// <summary>
        /// A "Yes" sets the cancel flag and closes the form, and FormClosing then sets the flag
        /// again. The worker stops only at its next per-item check. Any exception from the thread
        /// check, including one from an unset thrUpdateWorkers, is caught.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to cancel?", "Confirmation", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                cancelRequested = 1;
                try
                {
                    if (thrUpdateWorkers.ThreadState.ToString() == ThreadState.Running.ToString() && thrUpdateWorkers != null)
                    {
                        thrUpdateWorkers.Abort();
                        threadStart = null;
                    }
                }
                catch { }
                Close();
            }
        }

        private void RightExportItems_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A running export stops before its next item.
            cancelRequested = 1;
            try
            {
                if (thrUpdateWorkers.ThreadState.ToString() == ThreadState.Running.ToString() && thrUpdateWorkers != null)
                {
                    thrUpdateWorkers.Abort();
                    threadStart = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the list as 0 to n-1, so every message is exported in list order. Like the
        /// other item handlers, it also runs when this button is unchecked.
        /// </summary>
        private void AllItems_CheckedChanged(object sender, EventArgs e)
        {
            List<int> indexes = new List<int>();
            int index = 0;
            foreach (MapiMessage message in tempMessageList)
            {
                indexes.Add(index);
                index++;
            }
            ExportItemIndex = indexes;
        }

        /// <summary>
        /// The list view's selected positions are used directly as positions in tempMessageList.
        /// </summary>
        private void SelectedItems_CheckedChanged(object sender, EventArgs e)
        {
            List<int> indexes = new List<int>();
            foreach (int selectedIndex in objectListView1.SelectedIndices)
            {
                indexes.Add(selectedIndex);
            }
            ExportItemIndex = indexes;
        }

        /// <summary>
        /// Fills ExportItemIndex with every position in tempMessageList to match radioAllItems,
        /// which the designer checks before its handler is attached, so that handler does not run
        /// for the initial state.
        /// </summary>
        private void RightExportItems_Load(object sender, EventArgs e)
        {
            List<int> indexes = new List<int>();
            int index = 0;
            foreach (MapiMessage message in tempMessageList)
            {
                indexes.Add(index);
                index++;
            }
            ExportItemIndex = indexes;
        }

        /// <summary>
        /// Uses each checked row's no value as the position in tempMessageList. The foreach casts
        /// each checked object to clsMessageHeader, and any other type throws InvalidCastException.
        /// </summary>
        private void CheckedItems_CheckedChanged(object sender, EventArgs e)
        {
            List<int> indexes = new List<int>();
            foreach (clsMessageHeader header in objectListView1.CheckedObjects)
            {
                indexes.Add(header.no);
            }
            ExportItemIndex = indexes;
        }

        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: radioPST and radioAllItems are set checked before their CheckedChanged
        /// handlers are attached, so the constructor and Load supply the matching FileType and
        /// index list. The Load and FormClosing handlers are attached last.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RightExportItems));
            this.radioPST = new RadioButton();
            this.radioEML = new RadioButton();
            this.radioMSG = new RadioButton();
            this.txtOutputPath = new TextBox();
            this.formatGroupBox = new GroupBox();
            this.radioHTML = new RadioButton();
            this.radioMBOX = new RadioButton();
            this.radioEMLX = new RadioButton();
            this.destinationGroupBox = new GroupBox();
            this.browseButton = new Button();
            this.destinationLinkLabel = new LinkLabel();
            this.statusLinkLabel = new LinkLabel();
            this.progressBar1 = new ProgressBar();
            this.progresslabell = new Label();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.percentagelabell = new LinkLabel();
            this.formatLinkLabel = new LinkLabel();
            this.closeButton = new Button();
            this.continueButton = new Button();
            this.itemsGroupBox = new GroupBox();
            this.radioCheckedItems = new RadioButton();
            this.radioAllItems = new RadioButton();
            this.radioSelectedItems = new RadioButton();
            this.loadingPanel = new Panel();
            this.loadingCircle1 = new LoadingCircle();
            this.loadingLabel = new Label();
            this.formatGroupBox.SuspendLayout();
            this.destinationGroupBox.SuspendLayout();
            this.itemsGroupBox.SuspendLayout();
            this.loadingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioPST
            // 
            this.radioPST.AutoSize = true;
            this.radioPST.Checked = true;
            this.radioPST.Location = new Point(16, 25);
            this.radioPST.Name = "radioPST";
            this.radioPST.Size = new Size(86, 17);
            this.radioPST.TabIndex = 0;
            this.radioPST.TabStop = true;
            this.radioPST.Text = "PST File";
            this.radioPST.UseVisualStyleBackColor = true;
            this.radioPST.CheckedChanged += new EventHandler(this.PstRadio_CheckedChanged);
            // 
            // radioEML
            // 
            this.radioEML.AutoSize = true;
            this.radioEML.Location = new Point(339, 25);
            this.radioEML.Name = "radioEML";
            this.radioEML.Size = new Size(87, 17);
            this.radioEML.TabIndex = 2;
            this.radioEML.Text = "EML File";
            this.radioEML.UseVisualStyleBackColor = true;
            this.radioEML.CheckedChanged += new EventHandler(this.EmlRadio_CheckedChanged);
            // 
            // radioMSG
            // 
            this.radioMSG.AutoSize = true;
            this.radioMSG.Location = new Point(188, 25);
            this.radioMSG.Name = "radioMSG";
            this.radioMSG.Size = new Size(89, 17);
            this.radioMSG.TabIndex = 3;
            this.radioMSG.Text = "MSG File";
            this.radioMSG.UseVisualStyleBackColor = true;
            this.radioMSG.CheckedChanged += new EventHandler(this.MsgRadio_CheckedChanged);
            // 
            // txtOutputPath
            // 
            this.txtOutputPath.Enabled = false;
            this.txtOutputPath.Location = new Point(10, 14);
            this.txtOutputPath.Multiline = true;
            this.txtOutputPath.Name = "txtOutputPath";
            this.txtOutputPath.Size = new Size(373, 27);
            this.txtOutputPath.TabIndex = 5;
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.Controls.Add(this.radioHTML);
            this.formatGroupBox.Controls.Add(this.radioMBOX);
            this.formatGroupBox.Controls.Add(this.radioEMLX);
            this.formatGroupBox.Controls.Add(this.radioPST);
            this.formatGroupBox.Controls.Add(this.radioEML);
            this.formatGroupBox.Controls.Add(this.radioMSG);
            this.formatGroupBox.Location = new Point(3, 149);
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.Size = new Size(470, 84);
            this.formatGroupBox.TabIndex = 7;
            this.formatGroupBox.TabStop = false;
            // 
            // radioHTML
            // 
            this.radioHTML.AutoSize = true;
            this.radioHTML.Location = new Point(339, 57);
            this.radioHTML.Name = "radioHTML";
            this.radioHTML.Size = new Size(95, 17);
            this.radioHTML.TabIndex = 6;
            this.radioHTML.Text = "HTML File";
            this.radioHTML.UseVisualStyleBackColor = true;
            this.radioHTML.CheckedChanged += new EventHandler(this.HtmlRadio_CheckedChanged);
            // 
            // radioMBOX
            // 
            this.radioMBOX.AutoSize = true;
            this.radioMBOX.Location = new Point(188, 57);
            this.radioMBOX.Name = "radioMBOX";
            this.radioMBOX.Size = new Size(96, 17);
            this.radioMBOX.TabIndex = 5;
            this.radioMBOX.Text = "MBOX File";
            this.radioMBOX.UseVisualStyleBackColor = true;
            this.radioMBOX.CheckedChanged += new EventHandler(this.MboxRadio_CheckedChanged);
            // 
            // radioEMLX
            // 
            this.radioEMLX.AutoSize = true;
            this.radioEMLX.Location = new Point(16, 57);
            this.radioEMLX.Name = "radioEMLX";
            this.radioEMLX.Size = new Size(94, 17);
            this.radioEMLX.TabIndex = 4;
            this.radioEMLX.Text = "EMLX File";
            this.radioEMLX.UseVisualStyleBackColor = true;
            this.radioEMLX.CheckedChanged += new EventHandler(this.EmlxRadio_CheckedChanged);
            // 
            // destinationGroupBox
            // 
            this.destinationGroupBox.Controls.Add(this.browseButton);
            this.destinationGroupBox.Controls.Add(this.txtOutputPath);
            this.destinationGroupBox.Location = new Point(3, 26);
            this.destinationGroupBox.Name = "destinationGroupBox";
            this.destinationGroupBox.Size = new Size(470, 48);
            this.destinationGroupBox.TabIndex = 12;
            this.destinationGroupBox.TabStop = false;
            // 
            // browseButton
            // 
            this.browseButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.browseButton.Location = new Point(389, 14);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new Size(75, 27);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "Browse";
            this.browseButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new EventHandler(this.BrowseButton_Click);
            // 
            // destinationLinkLabel
            // 
            this.destinationLinkLabel.AutoSize = true;
            this.destinationLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
            this.destinationLinkLabel.Location = new Point(11, 12);
            this.destinationLinkLabel.Name = "destinationLinkLabel";
            this.destinationLinkLabel.Size = new Size(91, 13);
            this.destinationLinkLabel.TabIndex = 13;
            this.destinationLinkLabel.TabStop = true;
            this.destinationLinkLabel.Text = "Destination Folder";
            // 
            // statusLinkLabel
            // 
            this.statusLinkLabel.AutoSize = true;
            this.statusLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
            this.statusLinkLabel.Location = new Point(9, 263);
            this.statusLinkLabel.Name = "statusLinkLabel";
            this.statusLinkLabel.Size = new Size(40, 13);
            this.statusLinkLabel.TabIndex = 16;
            this.statusLinkLabel.TabStop = true;
            this.statusLinkLabel.Text = "Status:";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(3, 390);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(470, 18);
            this.progressBar1.TabIndex = 17;
            // 
            // progresslabell
            // 
            this.progresslabell.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.progresslabell.Location = new Point(9, 342);
            this.progresslabell.Name = "progresslabell";
            this.progresslabell.Size = new Size(458, 35);
            this.progresslabell.TabIndex = 18;
            // 
            // percentagelabell
            // 
            this.percentagelabell.LinkBehavior = LinkBehavior.NeverUnderline;
            this.percentagelabell.Location = new Point(9, 303);
            this.percentagelabell.Name = "percentagelabell";
            this.percentagelabell.Size = new Size(457, 23);
            this.percentagelabell.TabIndex = 19;
            this.percentagelabell.TabStop = true;
            this.percentagelabell.Text = "0 %";
            // 
            // formatLinkLabel
            // 
            this.formatLinkLabel.AutoSize = true;
            this.formatLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
            this.formatLinkLabel.Location = new Point(12, 137);
            this.formatLinkLabel.Name = "formatLinkLabel";
            this.formatLinkLabel.Size = new Size(82, 13);
            this.formatLinkLabel.TabIndex = 20;
            this.formatLinkLabel.TabStop = true;
            this.formatLinkLabel.Text = "Export File Type";
            // 
            // closeButton
            // 
            this.closeButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.closeButton.Location = new Point(252, 424);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(85, 32);
            this.closeButton.TabIndex = 15;
            this.closeButton.Text = "Cancel";
            this.closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // continueButton
            // 
            this.continueButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.continueButton.Location = new Point(138, 424);
            this.continueButton.Name = "Cancel_btn";
            this.continueButton.Size = new Size(106, 32);
            this.continueButton.TabIndex = 14;
            this.continueButton.Text = "Continue";
            this.continueButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.continueButton.UseVisualStyleBackColor = true;
            this.continueButton.Click += new EventHandler(this.ContinueButton_Click);
            // 
            // itemsGroupBox
            // 
            this.itemsGroupBox.Controls.Add(this.radioCheckedItems);
            this.itemsGroupBox.Controls.Add(this.radioAllItems);
            this.itemsGroupBox.Controls.Add(this.radioSelectedItems);
            this.itemsGroupBox.Location = new Point(3, 80);
            this.itemsGroupBox.Name = "itemsGroupBox";
            this.itemsGroupBox.Size = new Size(470, 54);
            this.itemsGroupBox.TabIndex = 21;
            this.itemsGroupBox.TabStop = false;
            this.itemsGroupBox.Text = "Select Items to Export";
            // 
            // radioCheckedItems
            // 
            this.radioCheckedItems.AutoSize = true;
            this.radioCheckedItems.Location = new Point(334, 22);
            this.radioCheckedItems.Name = "radioCheckedItems";
            this.radioCheckedItems.Size = new Size(129, 17);
            this.radioCheckedItems.TabIndex = 2;
            this.radioCheckedItems.TabStop = true;
            this.radioCheckedItems.Text = "Export Checked Items";
            this.radioCheckedItems.UseVisualStyleBackColor = true;
            this.radioCheckedItems.Visible = false;
            this.radioCheckedItems.CheckedChanged += new EventHandler(this.CheckedItems_CheckedChanged);
            // 
            // radioAllItems
            // 
            this.radioAllItems.AutoSize = true;
            this.radioAllItems.Checked = true;
            this.radioAllItems.Location = new Point(25, 22);
            this.radioAllItems.Name = "radioAllItems";
            this.radioAllItems.Size = new Size(134, 17);
            this.radioAllItems.TabIndex = 1;
            this.radioAllItems.TabStop = true;
            this.radioAllItems.Text = "Export All Items";
            this.radioAllItems.UseVisualStyleBackColor = true;
            this.radioAllItems.CheckedChanged += new EventHandler(this.AllItems_CheckedChanged);
            // 
            // radioSelectedItems
            // 
            this.radioSelectedItems.AutoSize = true;
            this.radioSelectedItems.Location = new Point(170, 22);
            this.radioSelectedItems.Name = "radioSelectedItems";
            this.radioSelectedItems.Size = new Size(146, 17);
            this.radioSelectedItems.TabIndex = 0;
            this.radioSelectedItems.Text = "Export Selected Items";
            this.radioSelectedItems.UseVisualStyleBackColor = true;
            this.radioSelectedItems.CheckedChanged += new EventHandler(this.SelectedItems_CheckedChanged);
            // 
            // loadingPanel
            // 
            this.loadingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.loadingPanel.BorderStyle = BorderStyle.FixedSingle;
            this.loadingPanel.Controls.Add(this.loadingCircle1);
            this.loadingPanel.Controls.Add(this.loadingLabel);
            this.loadingPanel.Location = new Point(253, 263);
            this.loadingPanel.Name = "loadingPanel";
            this.loadingPanel.Size = new Size(214, 31);
            this.loadingPanel.TabIndex = 22;
            this.loadingPanel.Visible = false;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = false;
            this.loadingCircle1.BackColor = Color.Transparent;
            this.loadingCircle1.Color = Color.DarkGray;
            this.loadingCircle1.ForeColor = SystemColors.HotTrack;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.Location = new Point(0, 3);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 80;
            this.loadingCircle1.Size = new Size(37, 24);
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 15;
            this.loadingCircle1.Text = "loadingCircle1";
            // 
            // loadingLabel
            // 
            this.loadingLabel.AutoSize = true;
            this.loadingLabel.Location = new Point(38, 7);
            this.loadingLabel.Name = "loadingLabel";
            this.loadingLabel.Size = new Size(171, 13);
            this.loadingLabel.TabIndex = 0;
            this.loadingLabel.Text = "Please wait, exporting items...";
            // 
            // RightExportItems
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(243, 243, 243);
            this.ClientSize = new Size(479, 466);
            this.Controls.Add(this.loadingPanel);
            this.Controls.Add(this.itemsGroupBox);
            this.Controls.Add(this.formatLinkLabel);
            this.Controls.Add(this.percentagelabell);
            this.Controls.Add(this.progresslabell);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusLinkLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.destinationLinkLabel);
            this.Controls.Add(this.destinationGroupBox);
            this.Controls.Add(this.formatGroupBox);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RightExportItems";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Items";
            this.Load += new EventHandler(this.RightExportItems_Load);
            this.FormClosing += new FormClosingEventHandler(this.RightExportItems_FormClosing);
            this.formatGroupBox.ResumeLayout(false);
            this.formatGroupBox.PerformLayout();
            this.destinationGroupBox.ResumeLayout(false);
            this.destinationGroupBox.PerformLayout();
            this.itemsGroupBox.ResumeLayout(false);
            this.itemsGroupBox.PerformLayout();
            this.loadingPanel.ResumeLayout(false);
            this.loadingPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
