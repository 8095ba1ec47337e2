/*
 * Drives the main window against the sample personal folders file through the Ui helpers on their
 * shared STA thread. Each test opens the file, picks a folder node by its slash-separated path and
 * reads controls by their field names. The preview tests read back the files the window writes to
 * the temp folder or to its work folder. The last tests check how an unreadable file is handled,
 * and what the two toolbar buttons pass to the dialogs they open.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Xunit;

namespace AlreLio.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void OpensFileShowsFoldersAndListsMessages()
        {
            Ui.Run(() =>
            {
                var form = Ui.OpenSample();
                // The tree's first root stands for the store, and its first child is the top
                // folder. That is why SelectFolder paths start with that folder's name.
                TreeNode top = Ui.Get<TreeView>(form, "folderTreeView").Nodes[0].Nodes[0];
                Assert.Equal("Top of Personal Folders", top.Text);
                // Assert.Equal compares the two sequences in order, so a change in the order the
                // folders are added also fails here.
                Assert.Equal(new[] { "Inbox", "Contacts", "Calendar", "Tasks", "Bulk" }, top.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Projects", top.Nodes[0].Nodes[0].Text);

                Ui.SelectFolder(form, "Top of Personal Folders/Inbox");
                var list = Ui.Get<ObjectListView>(form, "messageListView");
                // The expected headers follow the sample's order, not the subjects' alphabetical
                // order.
                Assert.Equal(new[] { "Quarterly report", "Lunch plans", "Re: Quarterly report" }, list.Objects.Cast<AlbeZo.clsMessageHeader>().Select(h => h.Subject));
                // Item.Text is the first column, which shows the sender name rather than the
                // subject.
                Assert.Equal("Bob Example", list.Items[1].Text);
                Assert.True(list.CheckBoxes);
                form.Close();
            });
        }

        [Fact]
        public void PreviewShowsRecipientsAttachmentAndBody()
        {
            Ui.Run(() =>
            {
                var form = Ui.OpenSample();
                Ui.SelectFolder(form, "Top of Personal Folders/Inbox");
                // The assertions right after this read the preview without pumping messages, so
                // they rely on the selection change filling it at once.
                Ui.Get<ObjectListView>(form, "messageListView").SelectedIndex = 0;
                Assert.Equal("Alice Example", Ui.Get<TextBox>(form, "fromTextBox").Text);
                Assert.Equal("Quarterly report", Ui.Get<TextBox>(form, "subjectTextBox").Text);
                // Each recipient is written as the name, then the address in angle brackets with
                // no space before it, then a trailing comma and space.
                Assert.Equal("Bob Example<bob@example.org>, ", Ui.Get<TextBox>(form, "toTextBox").Text);
                Assert.Equal("Carol Example<carol@example.org>, ", Ui.Get<TextBox>(form, "ccTextBox").Text);
                Assert.Equal("report.txt", Ui.Get<ListView>(form, "attachmentListView").Items[0].Text);
                // The plain-text body goes to temp.txt in the temp folder. The second message's
                // HTML body goes to temp.html.
                Assert.Contains("the totals are attached", File.ReadAllText(Path.GetTempPath() + "temp.txt"));

                Ui.Get<ObjectListView>(form, "messageListView").SelectedIndex = 1;
                Assert.Contains("<b>Luigi's</b>", File.ReadAllText(Path.GetTempPath() + "temp.html"));
                form.Close();
            });
        }

        [Theory]
        [InlineData("Contacts", "DisplayName: Dana Contact<br />Company: Example Ltd<br />DepartmentName: Research<br />", "Home City: Springfield<br />")]
        [InlineData("Calendar", "StartDate: ", "Subject: Team meeting<br />")]
        [InlineData("Tasks", "DueDate: ", "Subject: Write summary<br />")]
        public void PreviewSummarisesContactAppointmentAndTask(string folder, string expected, string alsoExpected)
        {
            Ui.Run(() =>
            {
                var form = Ui.OpenSample();
                Ui.SelectFolder(form, "Top of Personal Folders/" + folder);
                Ui.Get<ObjectListView>(form, "messageListView").SelectedIndex = 0;
                // Contact, appointment and task previews are written as final.html in the folder
                // held by the form's workFolder field. Each value appears as "Name: value<br />".
                string preview = File.ReadAllText(Path.Combine(Ui.Get<string>(form, "workFolder"), "final.html"));
                // StartDate and DueDate are checked only up to their label, so neither the date
                // text nor its format affects the result.
                Assert.Contains(expected, preview);
                Assert.Contains(alsoExpected, preview);
                // Summarising these items must raise no message box at all.
                Assert.Empty(Ui.Messages);
                form.Close();
            });
        }

        [Fact]
        public void UnreadableFileIsReportedAndLeftOut()
        {
            Ui.Run(() =>
            {
                string path = Path.Combine(Ui.NewFolder(), "broken.pst");
                // A text file with a .pst name must be reported in exactly one message box and
                // must add no tree node.
                File.WriteAllText(path, "not a personal folders file");
                var form = new AlbeZo.Form1();
                form.Show();
                form.OpenSourceFile(path);
                Assert.Single(Ui.Messages);
                Assert.Empty(Ui.Get<TreeView>(form, "folderTreeView").Nodes);
                form.Close();
            });
        }

        [Fact]
        public void ConvertAndExportOpenTheirDialogs()
        {
            Ui.Run(() =>
            {
                var form = Ui.OpenSample();
                Ui.SelectFolder(form, "Top of Personal Folders/Inbox");
                AlbeZo.SaveData convert = null;
                AlbeZo.RightExportItems export = null;
                // Handlers are registered before the clicks. Ui hands a dialog to a handler only
                // if one for its type is waiting when the dialog first becomes visible.
                Ui.OnDialog<AlbeZo.SaveData>(d =>
                {
                    convert = d;
                    // The convert dialog is expected to load eleven folder icons and to use a
                    // 16-pixel-wide icon.
                    Assert.Equal(11, Ui.Get<ImageList>(d, "folderIcons").Images.Count);
                    Assert.Equal(16, d.Icon.Width);
                });
                Ui.Get<ToolStripButton>(form, "convertButton").PerformClick();
                Ui.OnDialog<AlbeZo.RightExportItems>(d =>
                {
                    export = d;
                    Assert.Equal(16, d.Icon.Width);
                });
                Ui.Get<ToolStripButton>(form, "exportButton").PerformClick();
                // These reads need both dialogs to have opened and been closed during their
                // clicks; otherwise convert or export is still null.
                Assert.Equal(Ui.SamplePst, convert.sourceFileListData.Single().FilePath);
                Assert.Equal(3, export.tempMessageList.Count);
                // The export dialog receives all three listed messages by index, plus the Inbox's
                // container class and the source path.
                Assert.Equal(new[] { 0, 1, 2 }, export.ExportItemIndex);
                Assert.Equal("IPF.Note", export.folderClass);
                Assert.Equal(Ui.SamplePst, export.SourceOSTPath);
                form.Close();
            });
        }
    }
}
