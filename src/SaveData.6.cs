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
        /// Builds one root node per source file and, under it, one node per folder path segment for
        /// the given container class. The class match is exact and case-sensitive: "IPF.Note" works
        /// but "IPF.NOTE" adds only the file roots.
        /// </summary>
        private void BuildFolderTree(string containerClass)
        {
            int num;
            TreeNode node;
            char ch;
            string str;
            TreeNode node2;
            string fullPath;
            TreeNode[] nodeArray;
            string str2;
            TreeNode node3;
            string str3;
            TreeNode[] nodeArray2;
            string str4;
            TreeNode node4;
            string str5;
            TreeNode[] nodeArray3;
            string str6;
            TreeNode node5;
            string str7;
            TreeNode[] nodeArray4;
            string str8;
            TreeNode node6;
            string str9;
            TreeNode[] nodeArray5;
            string str10;
            TreeNode node7;
            string str11;
            TreeNode[] nodeArray6;
            // Each file gets its own root keyed by its path, so identical folder paths in two
            // files never share nodes.
            foreach (sourceFileList list in this.sourceFileListData)
            {
                // Image index 10 is used for every file root; num is reused afterwards for each
                // folder node's image.
                num = 10;
                node = this.folderTree.Nodes.Add(list.FilePath, list.FilePath, num, num);
                node.Checked = true;
                // The field is overwritten per file and holds the last file's list once the loop
                // ends.
                this.FolderList = list.FolderList;
                ch = '\\';
                // A file without a folder list keeps its root node, but the root has no children.
                if (this.FolderList == null)
                {
                    continue;
                }
                foreach (clsFolderList list2 in this.FolderList)
                {
                    // The mail branch takes every folder that has a path, whatever its container
                    // class, and checks the nodes it creates.
                    if (containerClass == "IPF.Note")
                    {
                        str = "";
                        node2 = null;
                        fullPath = list2.FullPath;
                        if (fullPath == null)
                        {
                            continue;
                        }
                        // Removes the file path from the folder path so that only segments below
                        // the file remain, e.g. "C:\a.pst\Inbox\Sub" becomes "\Inbox\Sub".
                        fullPath = fullPath.Replace(node.Text, "");
                        // Splitting "\Inbox\Sub" on the backslash gives "", "Inbox" and "Sub"; the
                        // empty piece from the leading or a doubled separator is skipped below.
                        foreach (string str13 in fullPath.Split(new char[] { ch }))
                        {
                            if (str13 == "")
                            {
                                continue;
                            }
                            // The key grows one segment at a time with a trailing backslash, e.g.
                            // "Inbox\" and then "Inbox\Sub\". It is relative to the file root, so
                            // the search below stays within this file.
                            str = str + str13 + ch;
                            num = this.GetProductVersionCode(str13, list2.folderInfo.ContainerClass);
                            // Searching the whole subtree by full relative key lets a parent
                            // folder seen earlier be reused instead of added twice.
                            nodeArray = node.Nodes.Find(str, true);
                            if (nodeArray.Length == 0)
                            {
                                // The first new segment goes directly under the file root; later
                                // ones go under the node for the previous segment.
                                if (node2 == null)
                                {
                                    node2 = node.Nodes.Add(str, str13, num, num);
                                    // Only newly created nodes go into allNodes, so a reused
                                    // parent is recorded once.
                                    this.allNodes.Add(node2);
                                    node2.Checked = true;
                                }
                                else
                                {
                                    node2 = node2.Nodes.Add(str, str13, num, num);
                                    this.allNodes.Add(node2);
                                    node2.Checked = true;
                                }
                            }
                            else
                            {
                                node2 = nodeArray[0];
                            }
                            // Every node on the path is expanded, so the deepest folder is
                            // visible.
                            node2.Expand();
                        }
                        continue;
                    }
                    // The remaining branches repeat the mail branch and also test the folder's
                    // container class. They leave new nodes unchecked, except the sticky-note
                    // branch.
                    if (containerClass == "IPF.Contact")
                    {
                        str2 = "";
                        node3 = null;
                        str3 = list2.FullPath;
                        if (str3 == null || !list2.folderInfo.ContainerClass.ToLower().Contains("ipf.contact"))
                        {
                            continue;
                        }
                        str3 = str3.Replace(node.Text, "");
                        foreach (string str14 in str3.Split(new char[] { ch }))
                        {
                            if (str14 == "")
                            {
                                continue;
                            }
                            str2 = str2 + str14 + ch;
                            num = this.GetProductVersionCode(str14, list2.folderInfo.ContainerClass);
                            nodeArray2 = node.Nodes.Find(str2, true);
                            if (nodeArray2.Length == 0)
                            {
                                if (node3 == null)
                                {
                                    node3 = node.Nodes.Add(str2, str14, num, num);
                                    this.allNodes.Add(node3);
                                }
                                else
                                {
                                    node3 = node3.Nodes.Add(str2, str14, num, num);
                                    this.allNodes.Add(node3);
                                }
                            }
                            else
                            {
                                node3 = nodeArray2[0];
                            }
                            node3.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.Appointment")
                    {
                        str4 = "";
                        node4 = null;
                        str5 = list2.FullPath;
                        if (str5 == null || !list2.folderInfo.ContainerClass.ToLower().Contains("ipf.appointment"))
                        {
                            continue;
                        }
                        str5 = str5.Replace(node.Text, "");
                        foreach (string str15 in str5.Split(new char[] { ch }))
                        {
                            if (str15 == "")
                            {
                                continue;
                            }
                            str4 = str4 + str15 + ch;
                            num = this.GetProductVersionCode(str15, list2.folderInfo.ContainerClass);
                            nodeArray3 = node.Nodes.Find(str4, true);
                            if (nodeArray3.Length == 0)
                            {
                                if (node4 == null)
                                {
                                    node4 = node.Nodes.Add(str4, str15, num, num);
                                    this.allNodes.Add(node4);
                                }
                                else
                                {
                                    node4 = node4.Nodes.Add(str4, str15, num, num);
                                    this.allNodes.Add(node4);
                                }
                            }
                            else
                            {
                                node4 = nodeArray3[0];
                            }
                            node4.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.Journal")
                    {
                        str6 = "";
                        node5 = null;
                        str7 = list2.FullPath;
                        if (str7 == null || !list2.folderInfo.ContainerClass.ToLower().Contains("ipf.journal"))
                        {
                            continue;
                        }
                        str7 = str7.Replace(node.Text, "");
                        foreach (string str16 in str7.Split(new char[] { ch }))
                        {
                            if (str16 == "")
                            {
                                continue;
                            }
                            str6 = str6 + str16 + ch;
                            num = this.GetProductVersionCode(str16, list2.folderInfo.ContainerClass);
                            nodeArray4 = node.Nodes.Find(str6, true);
                            if (nodeArray4.Length == 0)
                            {
                                if (node5 == null)
                                {
                                    node5 = node.Nodes.Add(str6, str16, num, num);
                                    this.allNodes.Add(node5);
                                }
                                else
                                {
                                    node5 = node5.Nodes.Add(str6, str16, num, num);
                                    this.allNodes.Add(node5);
                                }
                            }
                            else
                            {
                                node5 = nodeArray4[0];
                            }
                            node5.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.Task")
                    {
                        str8 = "";
                        node6 = null;
                        str9 = list2.FullPath;
                        if (str9 == null || !list2.folderInfo.ContainerClass.ToLower().Contains("ipf.task"))
                        {
                            continue;
                        }
                        str9 = str9.Replace(node.Text, "");
                        foreach (string str17 in str9.Split(new char[] { ch }))
                        {
                            if (str17 == "")
                            {
                                continue;
                            }
                            str8 = str8 + str17 + ch;
                            num = this.GetProductVersionCode(str17, list2.folderInfo.ContainerClass);
                            nodeArray5 = node.Nodes.Find(str8, true);
                            if (nodeArray5.Length == 0)
                            {
                                if (node6 == null)
                                {
                                    node6 = node.Nodes.Add(str8, str17, num, num);
                                    this.allNodes.Add(node6);
                                }
                                else
                                {
                                    node6 = node6.Nodes.Add(str8, str17, num, num);
                                    this.allNodes.Add(node6);
                                }
                            }
                            else
                            {
                                node6 = nodeArray5[0];
                            }
                            node6.Expand();
                        }
                        continue;
                    }
                    if (containerClass == "IPF.StickyNote")
                    {
                        str10 = "";
                        node7 = null;
                        str11 = list2.FullPath;
                        if (str11 == null || !list2.folderInfo.ContainerClass.ToLower().Contains("ipf.stickynote"))
                        {
                            continue;
                        }
                        str11 = str11.Replace(node.Text, "");
                        foreach (string str18 in str11.Split(new char[] { ch }))
                        {
                            if (str18 == "")
                            {
                                continue;
                            }
                            str10 = str10 + str18 + ch;
                            num = this.GetProductVersionCode(str18, list2.folderInfo.ContainerClass);
                            nodeArray6 = node.Nodes.Find(str10, true);
                            if (nodeArray6.Length == 0)
                            {
                                if (node7 == null)
                                {
                                    node7 = node.Nodes.Add(str10, str18, num, num);
                                    node7.Checked = true;
                                    this.allNodes.Add(node7);
                                }
                                else
                                {
                                    node7 = node7.Nodes.Add(str10, str18, num, num);
                                    node7.Checked = true;
                                    this.allNodes.Add(node7);
                                }
                            }
                            else
                            {
                                node7 = nodeArray6[0];
                            }
                            node7.Expand();
                        }
                    }
                }
            }
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // The first row, ALL, starts checked and enabled along with this box, but
            // selectedOption starts as ipf.note below.
            this.saveAsEmlCheckBox.Enabled = true;
            ExportDataOption item = new ExportDataOption();
            item.exportcheck = true;
            item.ExportOption = "ALL";
            item.ExportDesc = "ALL Items Conversion";
            this.exportOptions.Add(item);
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
            this.ExportOptionsList.SelectedIndex = 0;
            this.selectedOption = "ipf.note";
            // The starting tree is built with the mail branch, which lists every folder that has a
            // path.
            this.BuildFolderTree("IPF.Note");
            this.folderTree.ExpandAll();
            // FindString matches by prefix and returns -1 when nothing matches. Assigning -1
            // leaves the box with no selection.
            int index = this.SizeLimitBox.FindString("2048");
            this.SizeLimitBox.SelectedIndex = index;
        }

        /// <summary>
        /// Only this handler shows the options group; every other handler hides it.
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
            this.selectedOption = "ipf.note.outlook.homepage";
            this.OptionsGroup.Visible = false;
        }

        /// <summary>
        /// The limit may be empty or zero; only negative values and text that Convert.ToInt32
        /// rejects are reset to "0".
        /// </summary>
        private void ValidateSizeLimit(object sender, EventArgs e)
        {
            string str = "Please Enter valid size value.";
            string caption = "Alert";
            string text = "";
            try
            {
                // The empty check comes first, so empty text never reaches Convert.ToInt32.
                if (this.SizeLimitBox.Text != "" && Convert.ToInt32(this.SizeLimitBox.Text) < 0)
                {
                    MessageBox.Show(str, caption);
                    this.SizeLimitBox.Text = "0";
                    this.SizeLimitBox.Focus();
                }
            }
            catch
            {
                MessageBox.Show(str, caption);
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
        /// Keeps at most one row checked: checking a row selects it and unchecks all the others.
        /// </summary>
        private void OnExportItemChecked(object sender, ItemCheckedEventArgs e)
        {
            BrightIdeasSoftware.OLVListItem setFocus = e.Item as BrightIdeasSoftware.OLVListItem;
            // Unchecking the other rows raises this event again with Checked false. This test
            // skips those calls, so they do not cascade.
            if (setFocus != null && e.Item.Checked)
            {
                this.ExportOptionsList.SelectedItem = setFocus;
                ArrayList list = BrightIdeasSoftware.ObjectListView.EnumerableToArray(this.ExportOptionsList.Objects, true);
                // The checked row is removed from the array so that it is not unchecked along with
                // the rest.
                list.Remove(setFocus.RowObject);
                this.ExportOptionsList.UncheckObjects(list);
            }
        }

        /// <summary>
        /// Makes the check state follow the selection, then derives selectedOption from the
        /// selected row.
        /// </summary>
        private void OnExportSelectionChanged(object sender, EventArgs e)
        {
            BrightIdeasSoftware.OLVListItem selectedItem = this.ExportOptionsList.SelectedItem;
            if (selectedItem != null)
            {
                selectedItem.Checked = true;
                ArrayList list = BrightIdeasSoftware.ObjectListView.EnumerableToArray(this.ExportOptionsList.Objects, true);
                list.Remove(selectedItem.RowObject);
                this.ExportOptionsList.UncheckObjects(list);
            }
            object selectedObject = this.ExportOptionsList.SelectedObject;
            if (selectedObject != null)
            {
                ExportDataOption option = (ExportDataOption) selectedObject;
                // Lowercased, e.g. "IPF.NOTE" becomes "ipf.note", to match the lowercase strings
                // tested below and set by the other handlers.
                this.selectedOption = option.ExportOption.ToLower();
                // The option box is enabled only for these three values; ALL and every other kind
                // disable it.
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

        private void BeginTreeUpdate()
        {
            this.folderTree.BeginUpdate();
        }

        private void EndTreeUpdate()
        {
            this.folderTree.EndUpdate();
        }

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
        /// Re-enables the same six controls that LockUi disables and hides the progress panel
        /// again.
        /// </summary>
        private void RestoreUiAfterExport()
        {
            this.ExportButton.Enabled = true;
            this.folderTree.Enabled = true;
            this.SelectionGroup.Enabled = true;
            this.OptionsGroup.Enabled = true;
            this.DateFilterGroup.Enabled = true;
            this.ExportOptionsList.Enabled = true;
            this.ExportProgress.Value = 0;
            this.CurrentFolderLink.Text = "";
            this.ProgressPanel.Visible = false;
            this.LoadingSpinner.Active = false;
            this.StatusLabel.Text = "Converting Process done.";
            this.ExportButton.Text = "Convert";
            // The message box is modal, so the output folder opens only after it is dismissed.
            MessageBox.Show("Converting Process done.", this.ProductInfo.pd_title);
            // Opens the folder through the shell. An empty or nonexistent path makes Process.Start
            // throw.
            Process.Start(this.outputFolder);
        }

        /// <summary>
        /// Carries the form and the size limit read at start, for the code that runs the
        /// conversion.
        /// </summary>
        private sealed class ExportContext
        {
            public int sizeLimitGb;
            public SaveData Form;

            /// <summary>
            /// Disables every control that could change the selection while the conversion runs.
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

        private sealed class PstFolderHolder
        {
            public FolderInfo folderInfo;
        }

        private sealed class PstFolderContext
        {
            public PstFolderHolder FolderState;
            public ExportContext UiState;
            public MessageInfoCollection messageInfoCollection;

            /// <summary>
            /// Sizes the progress bar for the current folder and names that folder in the status
            /// link.
            /// </summary>
            public void UpdateProgressText()
            {
                // One more than the message count, so an empty folder still gives a range of 1.
                // For example, 40 messages give a Maximum of 41.
                this.UiState.Form.ExportProgress.Maximum = this.messageInfoCollection.Count + 1;
                this.UiState.Form.CurrentFolderLink.Text = "Processing " + this.FolderState.folderInfo.RetrieveFullPath().ToString() + "...";
            }
        }

        private sealed class ProgressState
        {
            public int Index;
            public int counter;
        }

        private sealed partial class MessageTextUpdater
        {
            public ProgressState Counters;
            public PstFolderContext MessageState;
            public PstFolderHolder FolderStateInfo;
            public ExportContext Owner;
            public MapiMessage message;
        }
    }
}
