/*
 * Exercises the conversion dialog that the main window's convert button opens with the sample file
 * loaded. It runs through Ui.InDialog with an empty output folder placed in the dialog's
 * outputFolder field. Most tests set controls and then call LoadData directly, and their
 * assertions expect the files to be written by the time it returns. They count messages in the
 * mbox files or list the eml files, using Folder for per-folder paths under NewPST_sample. Other
 * tests cover the folder tree, the option list, the size limit check, HTML-to-text conversion and
 * cancelling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MimeKit;
using BrightIdeasSoftware;
using Xunit;

namespace AlreLio.Tests
{
    public class SaveDataTests
    {
        static void InConvertDialog(Action<AlbeZo.SaveData, string> action)
        {
            // The folder argument is null, so no folder is listed in the main window before the
            // dialog opens.
            Ui.InDialog(null, "convertButton", "outputFolder", action);
        }

        static int MboxCount(string path)
        {
            // Counts messages with MimeKit's mbox parser. The length check runs first, so an empty
            // file counts as 0 instead of being parsed; a file holding three entries gives 3.
            using (var stream = File.OpenRead(path))
            {
                var parser = new MimeParser(stream, MimeFormat.Mbox);
                int count = 0;
                while (stream.Length > 0 && !parser.IsEndOfStream) { parser.ParseMessage(); count++; }
                return count;
            }
        }

        static string Folder(string output, string path)
        {
            // path may contain '/', as in "Inbox/Projects"; Path.Combine keeps it as part of the
            // last segment.
            return Path.Combine(output, "NewPST_sample", "Top of Personal Folders", path);
        }

        [Fact]
        public void DialogShowsCheckedFoldersAndOneCheckedOption()
        {
            InConvertDialog((d, output) =>
            {
                TreeView tree = Ui.Get<TreeView>(d, "folderTree");
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                // The single root shows the source file's full path, and the store's folders sit
                // below its first child.
                Assert.Equal(Ui.SamplePst, root.Text);
                TreeNode inbox = root.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Inbox");
                // Every folder starts checked, down to Inbox's subfolder.
                Assert.True(root.Checked && inbox.Checked && inbox.Nodes[0].Checked);

                // Unchecking a node is expected to uncheck its children as well.
                inbox.Checked = false;
                Assert.False(inbox.Nodes[0].Checked);

                var options = Ui.Get<ObjectListView>(d, "ExportOptionsList");
                // There are eleven options, and exactly one, ALL, starts checked.
                Assert.Equal(11, options.Items.Count);
                Assert.Equal("ALL", ((AlbeZo.ExportDataOption)options.CheckedObjects.Cast<object>().Single()).ExportOption);
                Assert.Equal("Only e-mail", options.Items[1].SubItems[1].Text);
                Assert.False(Ui.Get<CheckBox>(d, "saveAsEmlCheckBox").Enabled);
                // Checking the e-mail-only option enables the EML box. Checking another kind then
                // leaves only that one checked and disables the box again.
                options.Items[1].Checked = true;
                Assert.True(Ui.Get<CheckBox>(d, "saveAsEmlCheckBox").Enabled);
                options.Items[3].Checked = true;
                Assert.Equal("IPF.APPOINTMENT", ((AlbeZo.ExportDataOption)options.CheckedObjects.Cast<object>().Single()).ExportOption);
                Assert.False(Ui.Get<CheckBox>(d, "saveAsEmlCheckBox").Enabled);
            });
        }

        [Fact]
        public void ConvertsEachMailFolderToMboxWithTheTrialCap()
        {
            InConvertDialog((d, output) =>
            {
                var shown = new System.Collections.Generic.List<string>();
                // Every text the link and the label show during the run is collected, because only
                // the last one remains after LoadData.
                Ui.Get<LinkLabel>(d, "CurrentFolderLink").TextChanged += (s, e) => shown.Add(((Control)s).Text);
                Ui.Get<Label>(d, "StatusLabel").TextChanged += (s, e) => shown.Add(((Control)s).Text);
                d.LoadData(null, null);
                Assert.Contains("Total emails are in folder Top of Personal Folders" + Path.DirectorySeparatorChar + "Inbox.", shown);
                // Progress counts from 1: the third of three Inbox messages reads "File 3:3".
                Assert.Contains("File 3:3. Processing File Re: Quarterly report.", shown);
                // Inbox gives 3 messages, its Projects subfolder gives 1 and Bulk gives 30.
                Assert.Equal(3, MboxCount(Path.Combine(Folder(output, "Inbox"), "Inbox.mbox")));
                Assert.Equal(1, MboxCount(Path.Combine(Folder(output, "Inbox/Projects"), "Projects.mbox")));
                Assert.Equal(30, MboxCount(Path.Combine(Folder(output, "Bulk"), "Bulk.mbox")));
                // The contacts folder gets no mbox file.
                Assert.False(File.Exists(Path.Combine(Folder(output, "Contacts"), "Contacts.mbox")));
                Assert.Equal("Converting Process done.", Ui.Get<Label>(d, "StatusLabel").Text);
                Assert.Contains("Converting Process done.", Ui.Messages);
                // After the run, the button caption returns to Convert.
                Assert.Equal("Convert", Ui.Get<Button>(d, "ExportButton").Text);
            });
        }

        [Fact]
        public void OneMboxPerFileWhenChosen()
        {
            InConvertDialog((d, output) =>
            {
                // One mbox for the whole store collects the same items as the per-folder files: 3
                // + 1 + 30 = 34.
                Ui.Get<RadioButton>(d, "radioOneFilePerStore").Checked = true;
                d.LoadData(null, null);
                Assert.Equal(3 + 1 + 30, MboxCount(Path.Combine(output, "NewPST_sample", "NewPST_sample.mbox")));
            });
        }

        [Fact]
        public void WritesEmlFilesWhenChecked()
        {
            InConvertDialog((d, output) =>
            {
                // Deep enough that the names are cut, which leaves the short subjects whole.
                output = Path.Combine(output, new string('d', 200));
                // The deeper folder replaces the one InDialog set. EML output here has no
                // NewPST_sample level.
                Ui.Set(d, "outputFolder", output);
                // The EML box is disabled until the e-mail-only option is checked.
                Ui.Get<ObjectListView>(d, "ExportOptionsList").Items[1].Checked = true;
                Ui.Get<CheckBox>(d, "saveAsEmlCheckBox").Checked = true;
                d.LoadData(null, null);
                string inbox = Path.Combine(output, "Top of Personal Folders", "Inbox");
                var message = MimeMessage.Load(Path.Combine(inbox, "Quarterly report1.eml"));
                Assert.Equal("Carol Example", message.Cc.Mailboxes.Single().Name);
                Assert.Equal("report.txt", message.Attachments.Single().ContentDisposition.FileName);
                Assert.Equal(3, Directory.GetFiles(inbox, "*.eml").Length);
                // Bulk again gives 30 files, and the contacts folder stays empty.
                Assert.Equal(30, Directory.GetFiles(Path.Combine(output, "Top of Personal Folders", "Bulk"), "*.eml").Length);
                Assert.Empty(Directory.GetFiles(Path.Combine(output, "Top of Personal Folders", "Contacts")));
            });
        }

        [Fact]
        public void DateFilterKeepsOnlyItemsInsideTheRange()
        {
            InConvertDialog((d, output) =>
            {
                Ui.Get<CheckBox>(d, "useDateFilterCheck").Checked = true;
                // With this March 2024 range, two of Inbox's three messages and none of Bulk's are
                // kept.
                Ui.Get<DateTimePicker>(d, "startDatePicker").Value = new DateTime(2024, 3, 1);
                Ui.Get<DateTimePicker>(d, "endDatePicker").Value = new DateTime(2024, 3, 31);
                d.LoadData(null, null);
                Assert.Equal(2, MboxCount(Path.Combine(Folder(output, "Inbox"), "Inbox.mbox")));
                Assert.Equal(0, MboxCount(Path.Combine(Folder(output, "Bulk"), "Bulk.mbox")));
            });
        }

        [Fact]
        public void SizeLimitMustBeANumber()
        {
            InConvertDialog((d, output) =>
            {
                ComboBox sizeLimit = Ui.Get<ComboBox>(d, "SizeLimitBox");
                // The default limit is 2048. Moving focus into the box and out again runs its
                // check: the default passes silently, and the entry at index 1 is expected to
                // raise one message box.
                Assert.Equal("2048", sizeLimit.Text);
                // The group is made visible so the box can take focus.
                Ui.Get<GroupBox>(d, "OptionsGroup").Visible = true;
                sizeLimit.Focus();
                Ui.Get<Button>(d, "ExportButton").Focus();
                Assert.Empty(Ui.Messages);
                sizeLimit.SelectedIndex = 1;
                sizeLimit.Focus();
                Ui.Get<Button>(d, "ExportButton").Focus();
                Assert.Single(Ui.Messages);
            });
        }

        [Fact]
        public void RunWithNoSizeLimitOrABrokenFileEndsUnlocked()
        {
            InConvertDialog((d, output) =>
            {
                // With no entry selected, the run must still write all three Inbox messages.
                Ui.Get<ComboBox>(d, "SizeLimitBox").SelectedIndex = -1;
                d.LoadData(null, null);
                Assert.Equal(3, MboxCount(Path.Combine(Folder(output, "Inbox"), "Inbox.mbox")));

                string broken = Path.Combine(Ui.NewFolder(), "broken.pst");
                File.WriteAllText(broken, "not a personal folders file");
                // The file list is swapped for one broken file with an empty folder list. LoadData
                // must report one error and leave the button enabled.
                d.sourceFileListData = new List<AlbeZo.sourceFileList> { new AlbeZo.sourceFileList { FilePath = broken, FileName = "broken", FolderList = new List<AlbeZo.clsFolderList>() } };
                Ui.Messages.Clear();
                d.LoadData(null, null);
                Assert.Single(Ui.Messages);
                Assert.True(Ui.Get<Button>(d, "ExportButton").Enabled);
            });
        }

        [Theory]
        [InlineData("IPF.Contact", "Contacts")]
        [InlineData("IPF.Appointment", "Calendar")]
        [InlineData("IPF.Task", "Tasks")]
        public void FolderTreeForOneKindListsItsFolders(string containerClass, string folder)
        {
            InConvertDialog((d, output) =>
            {
                TreeView tree = Ui.Get<TreeView>(d, "folderTree");
                tree.Nodes.Clear();
                // BuildFolderTree is non-public and is called by name with a container class. Only
                // the one folder of that kind is expected under the top folder.
                Ui.Call(d, "BuildFolderTree", containerClass);
                Assert.Equal(new[] { folder }, tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void HtmlToTextDropsEachScriptAndEveryTag()
        {
            // Both script blocks are dropped and the entities are decoded. The newline between the
            // paragraphs comes out as a single space.
            string text = AlbeZo.SaveData.ConvertHtmlToText("<html><script>a()</script><p>Fish & chips, ¥5, it&#39;s</p>\n<script>b()</script><p>done</p></html>");
            Assert.Equal("Fish & chips, ¥5, it's done", text.Trim());
        }

        [Fact]
        public void CancelClosesOnlyOnYesAndStopsTheConversion()
        {
            InConvertDialog((d, output) =>
            {
                // Yes also cancels the run, so the later LoadData call leaves an Inbox mbox with
                // no message in it.
                Ui.AssertClosesOnlyOnYes(d);
                d.LoadData(null, null);
                Assert.Equal(0, MboxCount(Path.Combine(Folder(output, "Inbox"), "Inbox.mbox")));
            });
        }
    }
}
