/*
 * Fills a form where the user picks which folders and which item type to export from loaded mail
 * store files, and switches the form between its idle and exporting states. On load the export
 * option list is filled and its first row selected, and the current choice is written to
 * selectedOption in lower case. The folder tree is then built for mail folders, and the size limit
 * box is preset to 2048 when that entry exists. Several change handlers and the option list all
 * write selectedOption, and only the full-export choice shows the options group. During an export,
 * nested state objects link the form, the current folder, its message list and shared counters;
 * LockUi disables six input controls and RestoreUiAfterExport re-enables the same six before
 * opening the output folder.
 */
namespace AlbeZo
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Aspose.Email.Storage.Pst;
    using Aspose.Email.Mapi;

    public partial class SaveData : Form
    {
        /// <summary>
        /// Adds one root node per source file, keyed and labelled by its path, then rebuilds each
        /// folder's path below it. The root text is removed from the folder's full path, the rest
        /// is split on backslashes, and a growing key names each level. For root C:\a.pst and full
        /// path C:\a.pst\Top\Inbox the keys are Top\ and Top\Inbox\. A level already in the file's
        /// subtree is reused; otherwise a child is added under the previous level, or under the
        /// root for the first level. Any containerClass other than the six handled values leaves
        /// the file roots empty.
        /// </summary>
        private void BuildFolderTree(string containerClass)
        {
            int imageIndex;
            TreeNode fileRoot;
            char separator;
            string mailKey;
            TreeNode mailNode;
            string mailPath;
            TreeNode[] mailMatches;
            string contactKey;
            TreeNode contactNode;
            string contactPath;
            TreeNode[] contactMatches;
            string appointmentKey;
            TreeNode appointmentNode;
            string appointmentPath;
            TreeNode[] appointmentMatches;
            string journalKey;
            TreeNode journalNode;
            string journalPath;
            TreeNode[] journalMatches;
            string taskKey;
            TreeNode taskNode;
            string taskPath;
            TreeNode[] taskMatches;
            string stickyNoteKey;
            TreeNode stickyNoteNode;
            string stickyNotePath;
            TreeNode[] stickyNoteMatches;
            foreach (sourceFileList sourceFile in this.sourceFileListData)
            {
                // Image index 10 is used for every file root; imageIndex is reused afterwards for
                // each folder node's image.
                imageIndex = 10;
                // The file path is both the key and the text of the root; the Replace calls below
                // strip this text from folder paths.
                fileRoot = this.folderTree.Nodes.Add(sourceFile.FilePath, sourceFile.FilePath, imageIndex, imageIndex);
                fileRoot.Checked = true;
                // The field is overwritten for each file, so after the loop it holds the last
                // file's folder list. A file with a null list keeps only its checked root node.
                this.FolderList = sourceFile.FolderList;
                separator = '\\';
                if (this.FolderList == null)
                {
                    continue;
                }
                foreach (clsFolderList folder in this.FolderList)
                {
                    // containerClass is compared case-sensitively, so a value such as IPF.NOTE
                    // matches none of the branches.
                    if (containerClass == "IPF.Note")
                    {
                        mailKey = "";
                        mailNode = null;
                        mailPath = folder.FullPath;
                        // Unlike the other branches, the mail branch does not test the folder's
                        // own container class, so every folder with a path is added whatever it
                        // holds.
                        if (mailPath == null)
                        {
                            continue;
                        }
                        // Replace removes every occurrence of the root text, not only a leading
                        // one.
                        mailPath = mailPath.Replace(fileRoot.Text, "");
                        foreach (string segment in mailPath.Split(new char[] { separator }))
                        {
                            // A path that starts with the separator gives an empty first piece,
                            // and doubled separators give empty pieces in between; all of them are
                            // skipped.
                            if (segment == "")
                            {
                                continue;
                            }
                            // The key grows by one level with a trailing backslash each time, so
                            // within one file it names a single path.
                            mailKey = mailKey + segment + separator;
                            // A node that already exists keeps the image it got when first
                            // created; a newly created ancestor level takes its image from its own
                            // name and the class of the folder being placed.
                            imageIndex = this.GetFolderImageIndex(segment, folder.folderInfo.ContainerClass);
                            // Find searches the whole subtree of this file's root, so the same
                            // path under another file never matches.
                            mailMatches = fileRoot.Nodes.Find(mailKey, true);
                            if (mailMatches.Length == 0)
                            {
                                // mailNode is null only until the first level of this folder's
                                // path has been placed or found.
                                if (mailNode == null)
                                {
                                    mailNode = fileRoot.Nodes.Add(mailKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(mailNode);
                                    // New mail nodes start checked; the contact, appointment,
                                    // journal and task branches leave their new nodes unchecked.
                                    mailNode.Checked = true;
                                }
                                else
                                {
                                    mailNode = mailNode.Nodes.Add(mailKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(mailNode);
                                    mailNode.Checked = true;
                                }
                            }
                            else
                            {
                                // With a match, the first node found becomes the parent for the
                                // next level.
                                mailNode = mailMatches[0];
                            }
                            // Every level on the path is expanded, so the nodes down to the new
                            // leaf are opened.
                            mailNode.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.Contact")
                    {
                        contactKey = "";
                        contactNode = null;
                        contactPath = folder.FullPath;
                        // The folder's class is lower-cased and checked for a substring, so a
                        // class with a longer name that contains ipf.contact also passes.
                        if (contactPath == null || !folder.folderInfo.ContainerClass.ToLower().Contains("ipf.contact"))
                        {
                            continue;
                        }
                        contactPath = contactPath.Replace(fileRoot.Text, "");
                        foreach (string segment in contactPath.Split(new char[] { separator }))
                        {
                            if (segment == "")
                            {
                                continue;
                            }
                            contactKey = contactKey + segment + separator;
                            imageIndex = this.GetFolderImageIndex(segment, folder.folderInfo.ContainerClass);
                            contactMatches = fileRoot.Nodes.Find(contactKey, true);
                            if (contactMatches.Length == 0)
                            {
                                if (contactNode == null)
                                {
                                    contactNode = fileRoot.Nodes.Add(contactKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(contactNode);
                                }
                                else
                                {
                                    contactNode = contactNode.Nodes.Add(contactKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(contactNode);
                                }
                            }
                            else
                            {
                                contactNode = contactMatches[0];
                            }
                            contactNode.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.Appointment")
                    {
                        appointmentKey = "";
                        appointmentNode = null;
                        appointmentPath = folder.FullPath;
                        // Same filter as the contact branch, applied to appointment folders.
                        if (appointmentPath == null || !folder.folderInfo.ContainerClass.ToLower().Contains("ipf.appointment"))
                        {
                            continue;
                        }
                        appointmentPath = appointmentPath.Replace(fileRoot.Text, "");
                        foreach (string segment in appointmentPath.Split(new char[] { separator }))
                        {
                            if (segment == "")
                            {
                                continue;
                            }
                            appointmentKey = appointmentKey + segment + separator;
                            imageIndex = this.GetFolderImageIndex(segment, folder.folderInfo.ContainerClass);
                            appointmentMatches = fileRoot.Nodes.Find(appointmentKey, true);
                            if (appointmentMatches.Length == 0)
                            {
                                if (appointmentNode == null)
                                {
                                    appointmentNode = fileRoot.Nodes.Add(appointmentKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(appointmentNode);
                                }
                                else
                                {
                                    appointmentNode = appointmentNode.Nodes.Add(appointmentKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(appointmentNode);
                                }
                            }
                            else
                            {
                                appointmentNode = appointmentMatches[0];
                            }
                            appointmentNode.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.Journal")
                    {
                        journalKey = "";
                        journalNode = null;
                        journalPath = folder.FullPath;
                        // Same filter as the contact branch, applied to journal folders.
                        if (journalPath == null || !folder.folderInfo.ContainerClass.ToLower().Contains("ipf.journal"))
                        {
                            continue;
                        }
                        journalPath = journalPath.Replace(fileRoot.Text, "");
                        foreach (string segment in journalPath.Split(new char[] { separator }))
                        {
                            if (segment == "")
                            {
                                continue;
                            }
                            journalKey = journalKey + segment + separator;
                            imageIndex = this.GetFolderImageIndex(segment, folder.folderInfo.ContainerClass);
                            journalMatches = fileRoot.Nodes.Find(journalKey, true);
                            if (journalMatches.Length == 0)
                            {
                                if (journalNode == null)
                                {
                                    journalNode = fileRoot.Nodes.Add(journalKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(journalNode);
                                }
                                else
                                {
                                    journalNode = journalNode.Nodes.Add(journalKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(journalNode);
                                }
                            }
                            else
                            {
                                journalNode = journalMatches[0];
                            }
                            journalNode.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.Task")
                    {
                        taskKey = "";
                        taskNode = null;
                        taskPath = folder.FullPath;
                        // Same filter as the contact branch, applied to task folders.
                        if (taskPath == null || !folder.folderInfo.ContainerClass.ToLower().Contains("ipf.task"))
                        {
                            continue;
                        }
                        taskPath = taskPath.Replace(fileRoot.Text, "");
                        foreach (string segment in taskPath.Split(new char[] { separator }))
                        {
                            if (segment == "")
                            {
                                continue;
                            }
                            taskKey = taskKey + segment + separator;
                            imageIndex = this.GetFolderImageIndex(segment, folder.folderInfo.ContainerClass);
                            taskMatches = fileRoot.Nodes.Find(taskKey, true);
                            if (taskMatches.Length == 0)
                            {
                                if (taskNode == null)
                                {
                                    taskNode = fileRoot.Nodes.Add(taskKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(taskNode);
                                }
                                else
                                {
                                    taskNode = taskNode.Nodes.Add(taskKey, segment, imageIndex, imageIndex);
                                    this.allNodes.Add(taskNode);
                                }
                            }
                            else
                            {
                                taskNode = taskMatches[0];
                            }
                            taskNode.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.StickyNote")
                    {
                        stickyNoteKey = "";
                        stickyNoteNode = null;
                        stickyNotePath = folder.FullPath;
                        // Same filter as the contact branch, applied to sticky note folders.
                        if (stickyNotePath == null || !folder.folderInfo.ContainerClass.ToLower().Contains("ipf.stickynote"))
                        {
                            continue;
                        }
                        stickyNotePath = stickyNotePath.Replace(fileRoot.Text, "");
                        foreach (string segment in stickyNotePath.Split(new char[] { separator }))
                        {
                            if (segment == "")
                            {
                                continue;
                            }
                            stickyNoteKey = stickyNoteKey + segment + separator;
                            imageIndex = this.GetFolderImageIndex(segment, folder.folderInfo.ContainerClass);
                            stickyNoteMatches = fileRoot.Nodes.Find(stickyNoteKey, true);
                            if (stickyNoteMatches.Length == 0)
                            {
                                if (stickyNoteNode == null)
                                {
                                    stickyNoteNode = fileRoot.Nodes.Add(stickyNoteKey, segment, imageIndex, imageIndex);
                                    // Sticky note nodes start checked, like mail nodes.
                                    stickyNoteNode.Checked = true;
                                    this.allNodes.Add(stickyNoteNode);
                                }
                                else
                                {
                                    stickyNoteNode = stickyNoteNode.Nodes.Add(stickyNoteKey, segment, imageIndex, imageIndex);
                                    stickyNoteNode.Checked = true;
                                    this.allNodes.Add(stickyNoteNode);
                                }
                            }
                            else
                            {
                                stickyNoteNode = stickyNoteMatches[0];
                            }
                            stickyNoteNode.Expand();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the form; no export state is checked first.
        /// </summary>
        private void OnExitClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The order of the rows added here fixes their list indexes, so index 0, selected below,
        /// is the ALL row.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            this.saveAsEmlCheckBox.Enabled = true;
            ExportDataOption allOption = new ExportDataOption();
            // Only the ALL row starts with exportcheck set.
            allOption.exportcheck = true;
            allOption.ExportOption = "ALL";
            allOption.ExportDesc = "ALL Items Conversion";
            this.exportOptions.Add(allOption);
            ExportDataOption option1 = new ExportDataOption();
            option1.ExportOption = "IPF.NOTE";
            option1.ExportDesc = "Only e-mail";
            this.exportOptions.Add(option1);
            ExportDataOption option2 = new ExportDataOption();
            option2.ExportOption = "IPF.CONTACT";
            option2.ExportDesc = "Only Contacts";
            this.exportOptions.Add(option2);
            ExportDataOption option3 = new ExportDataOption();
            option3.ExportOption = "IPF.APPOINTMENT";
            option3.ExportDesc = "Only Appointments";
            this.exportOptions.Add(option3);
            ExportDataOption option4 = new ExportDataOption();
            option4.ExportOption = "IPF.JOURNAL";
            option4.ExportDesc = "Only Journal";
            this.exportOptions.Add(option4);
            ExportDataOption option5 = new ExportDataOption();
            option5.ExportOption = "IPF.TASK";
            option5.ExportDesc = "Only Task";
            this.exportOptions.Add(option5);
            ExportDataOption option6 = new ExportDataOption();
            option6.ExportOption = "IPF.STICKYNOTE";
            option6.ExportDesc = "Only Sticky Notes";
            this.exportOptions.Add(option6);
            ExportDataOption option7 = new ExportDataOption();
            // The last four rows use the raw class name as their description.
            option7.ExportOption = "IPF.NOTE.CALENDARNOTIFICATION";
            option7.ExportDesc = "IPF.NOTE.CALENDARNOTIFICATION";
            this.exportOptions.Add(option7);
            ExportDataOption option8 = new ExportDataOption();
            option8.ExportOption = "IPF.SHARING";
            option8.ExportDesc = "IPF.SHARING";
            this.exportOptions.Add(option8);
            ExportDataOption option9 = new ExportDataOption();
            option9.ExportOption = "IPF.NOTE.SMIME";
            option9.ExportDesc = "IPF.NOTE.SMIME";
            this.exportOptions.Add(option9);
            ExportDataOption option10 = new ExportDataOption();
            option10.ExportOption = "IPF.NOTE.RULEORGANIZER";
            option10.ExportDesc = "IPF.NOTE.RULEORGANIZER";
            this.exportOptions.Add(option10);
            this.ExportOptionsList.AddObjects(this.exportOptions);
            // Selecting row 0 can raise OnExportSelectionChanged, which stores all in
            // selectedOption and sets saveAsEmlCheckBox from that choice.
            this.ExportOptionsList.SelectedIndex = 0;
            // Because this follows the selection, it replaces any value a selection handler
            // stored; the tree is then built for the matching mail class.
            this.selectedOption = "ipf.note";
            this.BuildFolderTree("IPF.Note");
            // ExpandAll opens every node of the tree, including the file roots.
            this.folderTree.ExpandAll();
            // FindString returns -1 when no entry starts with 2048, which leaves the box without a
            // selection.
            this.SizeLimitBox.SelectedIndex = this.SizeLimitBox.FindString("2048");
        }

        /// <summary>
        /// The only handler here that shows OptionsGroup; every other choice hides it.
        /// </summary>
        private void OnFullExportSelected(object sender, EventArgs e)
        {
            this.selectedOption = "all";
            this.OptionsGroup.Visible = true;
        }

        private void OnOrangeFlagChecked(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.note";
            this.OptionsGroup.Visible = false;
        }

        private void OnReminderChecked(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.sticknote";
            this.OptionsGroup.Visible = false;
        }

        private void OnFollowUpChecked(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.contact";
            this.OptionsGroup.Visible = false;
        }

        private void OnCalendarSelected(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.appointment";
            this.OptionsGroup.Visible = false;
        }

        private void OnDefaultSelected(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.note";
            this.OptionsGroup.Visible = false;
        }

        private void OnSelectionGroupEnter(object sender, EventArgs e)
        {
        }

        private void OnGreenCategoryChecked(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.note.calendarnotification";
            this.OptionsGroup.Visible = false;
        }

        private void OnYellowFlagChecked(object sender, EventArgs e)
        {
            // This value has no row in the option list, but OnExportSelectionChanged also treats
            // it as one of the choices that keep EML saving available.
            this.selectedOption = "ipf.note.outlook.homepage";
            this.OptionsGroup.Visible = false;
        }

        /// <summary>
        /// Empty text is accepted unchanged. A negative number, or text that Convert.ToInt32
        /// rejects by throwing (such as 12a, or a value beyond the int range), shows the alert. For
        /// example, -5 or abc both become 0, with focus moved back to the box.
        /// </summary>
        private void ValidateSizeLimit(object sender, EventArgs e)
        {
            string message = "Please Enter valid size value.";
            string caption = "Alert";
            try
            {
                if (this.SizeLimitBox.Text != "" && Convert.ToInt32(this.SizeLimitBox.Text) < 0)
                {
                    MessageBox.Show(message, caption);
                    this.SizeLimitBox.Text = "0";
                    this.SizeLimitBox.Focus();
                }
            }
            catch
            {
                MessageBox.Show(message, caption);
                this.SizeLimitBox.Text = "0";
                this.SizeLimitBox.Focus();
            }
        }

        private void OnStartDateChanged(object sender, EventArgs e)
        {
        }

        private void OnStatusLabelClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same effect as OnFollowUpChecked and OnThisRecipientChecked.
        /// </summary>
        private void OnOneFilePerStoreChecked(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.contact";
            this.OptionsGroup.Visible = false;
        }

        private void OnThisRecipientChecked(object sender, EventArgs e)
        {
            this.selectedOption = "ipf.contact";
            this.OptionsGroup.Visible = false;
        }

        /// <summary>
        /// Keeps at most one row checked: checking a row selects it and unchecks every other row.
        /// </summary>
        private void OnExportItemChecked(object sender, ItemCheckedEventArgs e)
        {
            BrightIdeasSoftware.OLVListItem checkedItem = e.Item as BrightIdeasSoftware.OLVListItem;
            // Unchecking the other rows raises this event again with Checked false, which this
            // test ignores, so the handler does not repeat itself.
            if (checkedItem != null && e.Item.Checked)
            {
                this.ExportOptionsList.SelectedItem = checkedItem;
                // A separate list is built so that removing the checked row leaves the view's own
                // objects untouched.
                ArrayList otherRows = BrightIdeasSoftware.ObjectListView.EnumerableToArray(this.ExportOptionsList.Objects, true);
                otherRows.Remove(checkedItem.RowObject);
                this.ExportOptionsList.UncheckObjects(otherRows);
            }
        }

        /// <summary>
        /// Applies the single-check rule from the selection side, then records the chosen option.
        /// </summary>
        private void OnExportSelectionChanged(object sender, EventArgs e)
        {
            BrightIdeasSoftware.OLVListItem selectedItem = this.ExportOptionsList.SelectedItem;
            if (selectedItem != null)
            {
                // Setting Checked raises OnExportItemChecked, which repeats the unchecking of the
                // other rows.
                selectedItem.Checked = true;
                ArrayList otherRows = BrightIdeasSoftware.ObjectListView.EnumerableToArray(this.ExportOptionsList.Objects, true);
                otherRows.Remove(selectedItem.RowObject);
                this.ExportOptionsList.UncheckObjects(otherRows);
            }
            object selectedObject = this.ExportOptionsList.SelectedObject;
            if (selectedObject != null)
            {
                ExportDataOption option = (ExportDataOption) selectedObject;
                // ExportOption is stored lower-cased, so IPF.NOTE becomes ipf.note and ALL becomes
                // all.
                this.selectedOption = option.ExportOption.ToLower();
                // Only these three classes leave EML saving available; every other choice, ALL
                // included, disables it.
                if (this.selectedOption == "ipf.note")
                {
                    this.saveAsEmlCheckBox.Enabled = true;
                }
                else if (this.selectedOption == "ipf.note.calendarnotification")
                {
                    this.saveAsEmlCheckBox.Enabled = true;
                }
                else if (this.selectedOption == "ipf.note.outlook.homepage")
                {
                    this.saveAsEmlCheckBox.Enabled = true;
                }
                else
                {
                    this.saveAsEmlCheckBox.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Pairs with EndTreeUpdate; the tree does not repaint between the two calls.
        /// </summary>
        private void BeginTreeUpdate()
        {
            this.folderTree.BeginUpdate();
        }

        private void EndTreeUpdate()
        {
            this.folderTree.EndUpdate();
        }

        /// <summary>
        /// Sets the same text as the five link methods after it.
        /// </summary>
        private void ResetLinkText()
        {
            this.CurrentFolderLink.Text = "Loading Pst Folder";
        }

        private void ClearStatusText()
        {
            this.CurrentFolderLink.Text = "Loading Pst Folder";
        }

        private void ShowIdleLink()
        {
            this.CurrentFolderLink.Text = "Loading Pst Folder";
        }

        private void ResetProgressLink()
        {
            this.CurrentFolderLink.Text = "Loading Pst Folder";
        }

        private void ClearLinkCaption()
        {
            this.CurrentFolderLink.Text = "Loading Pst Folder";
        }

        private void ShowReadyLink()
        {
            this.CurrentFolderLink.Text = "Loading Pst Folder";
        }

        /// <summary>
        /// Reverses LockUi: the same six controls are re-enabled, and the progress panel and
        /// spinner are switched off.
        /// </summary>
        private void RestoreUiAfterExport()
        {
            this.ExportButton.Enabled = true;
            this.folderTree.Enabled = true;
            this.SelectionGroup.Enabled = true;
            this.OptionsGroup.Enabled = true;
            this.DateFilterGroup.Enabled = true;
            this.ExportOptionsList.Enabled = true;
            // Only the bar's value is reset to 0; the maximum set for the last folder stays.
            this.ExportProgress.Value = 0;
            this.CurrentFolderLink.Text = "";
            this.ProgressPanel.Visible = false;
            this.LoadingSpinner.Active = false;
            this.StatusLabel.Text = "Converting Process done.";
            this.ExportButton.Text = "Convert";
            // The message box is modal, so the output folder opens only after the user dismisses
            // it.
            MessageBox.Show("Converting Process done.", this.ProductInfo.pd_title);
            // Process.Start with a folder path opens that folder in the shell; outputFolder has to
            // hold a path by this point, or the call throws.
            Process.Start(this.outputFolder);
        }

        /// <summary>
        /// Carries the form reference and the size limit read at export start; the other state
        /// objects reach the UI through it.
        /// </summary>
        private sealed class ExportContext
        {
            public int sizeLimitGb;
            public SaveData Form;

            /// <summary>
            /// Disables the same six controls that RestoreUiAfterExport re-enables, then shows the
            /// progress panel and starts the spinner.
            /// </summary>
            public void LockUi()
            {
                this.Form.ExportButton.Enabled = false;
                this.Form.folderTree.Enabled = false;
                this.Form.SelectionGroup.Enabled = false;
                this.Form.OptionsGroup.Enabled = false;
                this.Form.DateFilterGroup.Enabled = false;
                this.Form.ExportOptionsList.Enabled = false;
                // The limit is read after the controls are disabled. Empty or non-numeric text reads
                // as 0, no limit.
                int.TryParse(this.Form.SizeLimitBox.Text, out this.sizeLimitGb);
                this.Form.ProgressPanel.Visible = true;
                this.Form.LoadingSpinner.Active = true;
            }
        }

        /// <summary>
        /// Holds one folder's FolderInfo in its own object, so every context holding this reference
        /// sees the folder that is set on it.
        /// </summary>
        private sealed class PstFolderHolder
        {
            public FolderInfo folderInfo;
        }

        /// <summary>
        /// Joins one folder, the export's UI state and that folder's message list.
        /// </summary>
        private sealed class PstFolderContext
        {
            public PstFolderHolder FolderState;
            public ExportContext UiState;
            public MessageInfoCollection messageInfoCollection;

            public void UpdateProgressText()
            {
                // The maximum is one above the message count, so 40 messages give 41 and an empty
                // folder still gives 1.
                this.UiState.Form.ExportProgress.Maximum = this.messageInfoCollection.Count + 1;
                // FolderState.folderInfo and messageInfoCollection must both be set before this
                // runs, or it throws.
                this.UiState.Form.CurrentFolderLink.Text = "Processing " + this.FolderState.folderInfo.RetrieveFullPath().ToString() + "...";
            }
        }

        /// <summary>
        /// Two counters kept in one object, so every holder of the same instance sees the same
        /// values.
        /// </summary>
        private sealed class ProgressState
        {
            public int Index;
            public int counter;
        }

        private sealed partial class MessageTextUpdater
        {
            /// <summary>
            /// These references tie one message to its folder context, its folder, the shared
            /// counters and the export context.
            /// </summary>
            public ProgressState Counters;
            public PstFolderContext MessageState;
            public PstFolderHolder FolderStateInfo;
            public ExportContext Owner;
            public MapiMessage message;
        }
    }
}
