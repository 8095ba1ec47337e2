/*
 * Exercises the export dialog opened by the main window's export button, always through
 * Ui.InDialog with a fresh, empty output folder. Export picks a format, clicks Continue and pumps
 * messages until the success text shows, so the check still holds if the export ends after the
 * click returns. The per-format checks read the written files with MimeKit or as raw bytes. The
 * other tests cover which items are picked, a missing destination, a failing write, the cancel
 * prompt and a cap on exported items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using MimeKit;
using BrightIdeasSoftware;
using Xunit;

namespace AlreLio.Tests
{
    public class RightExportItemsTests
    {
        /// <summary>
        /// Message box texts are compared to this string by equality, so it must match the dialog's
        /// wording exactly.
        /// </summary>
        const string Done = "Data has been successfully exported. Please check the destination folder..";

        /// <summary>
        /// The output folder reaches the dialog through its outputpath field and is also passed to
        /// the action. prepare runs on the main window before the button is clicked.
        /// </summary>
        static void InExportDialog(string folder, Action<AlbeZo.RightExportItems, string> action, Action<AlbeZo.Form1> prepare = null)
        {
            Ui.InDialog(folder, "exportButton", "outputpath", action, prepare);
        }

        static void Export(AlbeZo.RightExportItems d, string radio)
        {
            Ui.Get<RadioButton>(d, radio).Checked = true;
            Ui.Get<Button>(d, "continueButton").PerformClick();
            // WaitFor pumps messages for up to sixty seconds. If the text never appears, its final
            // assert fails the test.
            Ui.WaitFor(() => Ui.Messages.Contains(Done));
        }

        [Theory]
        [InlineData("radioPST")]
        [InlineData("radioEML")]
        [InlineData("radioMSG")]
        [InlineData("radioHTML")]
        [InlineData("radioMBOX")]
        [InlineData("radioEMLX")]
        public void ExportsTheListedMessagesInEachFormat(string radio)
        {
            InExportDialog("Inbox", (d, output) =>
            {
                Export(d, radio);
                // Per-message formats go into a folder whose name joins the store folder and the
                // folder name with no separator.
                string folder = Path.Combine(output, "Top of Personal FoldersInbox");
                switch (radio)
                {
                    case "radioPST":
                        // The PST check only searches the file's text for each subject string.
                        string pst = File.ReadAllText(Path.Combine(output, "sample.pst"));
                        Assert.Contains("Quarterly report", pst);
                        Assert.Contains("Re: Quarterly report", pst);
                        Assert.Contains("Lunch plans", pst);
                        break;
                    case "radioEML":
                        Assert.Equal(3, Directory.GetFiles(folder, "*.eml").Length);
                        // Each file is named by its subject plus its 1-based position in the list.
                        // So the reply, third in the list, becomes "Re Quarterly report3", with
                        // the colon dropped.
                        var eml = MimeMessage.Load(Path.Combine(folder, "Quarterly report1.eml"));
                        Assert.Equal("bob@example.org", eml.To.Mailboxes.Single().Address);
                        Assert.Equal("carol@example.org", eml.Cc.Mailboxes.Single().Address);
                        // The attachment's decoded content must equal the sample text exactly,
                        // trailing line feed included.
                        Assert.Equal("Totals: 42\n", new StreamReader(((MimePart)eml.Attachments.Single()).Content.Open()).ReadToEnd());
                        // The reply's RTF body, set in prepare, is expected to come out in the
                        // HTML body.
                        Assert.Contains("received by RTF", MimeMessage.Load(Path.Combine(folder, "Re Quarterly report3.eml")).HtmlBody);
                        break;
                    case "radioMSG":
                        byte[] msg = File.ReadAllBytes(Path.Combine(folder, "Quarterly report1.msg"));
                        // The file must start with a fixed four-byte signature and must hold the
                        // attachment name as UTF-16 text.
                        Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, msg.Take(4));
                        Assert.Contains("report.txt", Encoding.Unicode.GetString(msg));
                        Assert.Equal(3, Directory.GetFiles(folder, "*.msg").Length);
                        break;
                    case "radioHTML":
                        string html = File.ReadAllText(Path.Combine(folder, "Quarterly report1.html"));
                        Assert.Contains("Quarterly report", html);
                        Assert.Contains("the totals are attached.", html);
                        Assert.Equal(3, Directory.GetFiles(folder, "*.html").Length);
                        break;
                    case "radioMBOX":
                        // All three messages go into one mbox file named after the folder.
                        using (var stream = File.OpenRead(Path.Combine(folder, "Top of Personal FoldersInbox.mbox")))
                        {
                            var parser = new MimeParser(stream, MimeFormat.Mbox);
                            Assert.Equal("Quarterly report", parser.ParseMessage().Subject);
                            Assert.Equal("Lunch plans", parser.ParseMessage().Subject);
                            // The third body has a line starting with "From ", added by prepare.
                            // Reading it as one message and then reaching the end shows that line
                            // did not split the file.
                            Assert.Contains("From now on", parser.ParseMessage().TextBody);
                            Assert.True(parser.IsEndOfStream);
                        }
                        break;
                    case "radioEMLX":
                        string[] lines = File.ReadAllLines(Path.Combine(folder, "Quarterly report1.emlx"));
                        // The first line must parse as a positive integer. A header line must
                        // appear among the remaining lines.
                        Assert.True(int.Parse(lines[0]) > 0);
                        Assert.Contains("Subject: Quarterly report", lines);
                        Assert.Equal(3, Directory.GetFiles(folder, "*.emlx").Length);
                        break;
                }
            }, form =>
            {
                // The reply gets a body line that reads like an mbox separator, and an RTF body.
                MapiMessage reply = Ui.Get<List<MapiMessage>>(form, "loadedMessages")[2];
                // loadedMessages is the main window's in-memory list, so these edits reach the
                // export without changing the sample file. Index 2 is the reply.
                reply.Body += "\r\nFrom now on, weekly.";
                reply.BodyRtf = @"{\rtf1\ansi Thanks, received by RTF.}";
                // The body type is switched as well, so an export that chooses its body by type
                // takes the RTF text.
                reply.BodyType = BodyContentType.Rtf;
            });
        }

        [Fact]
        public void TrialExportStopsAfter29Items()
        {
            InExportDialog("Bulk", (d, output) =>
            {
                Export(d, "radioEML");
                // The conversion tests write 30 Bulk items, so 29 files here show the export
                // stopping before the folder's end.
                Assert.Equal(29, Directory.GetFiles(Path.Combine(output, "Top of Personal FoldersBulk"), "*.eml").Length);
            });
        }

        [Fact]
        public void ExportsAllSelectedOrCheckedItems()
        {
            InExportDialog("Inbox", (d, output) =>
            {
                // Each radio change recomputes ExportItemIndex from the main list: selected rows 0
                // and 2, then checked row 1, then every row.
                Ui.Get<RadioButton>(d, "radioSelectedItems").Checked = true;
                Assert.Equal(new[] { 0, 2 }, d.ExportItemIndex);
                Ui.Get<RadioButton>(d, "radioCheckedItems").Checked = true;
                Assert.Equal(new[] { 1 }, d.ExportItemIndex);
                Ui.Get<RadioButton>(d, "radioAllItems").Checked = true;
                Assert.Equal(new[] { 0, 1, 2 }, d.ExportItemIndex);
            }, form =>
            {
                var list = Ui.Get<ObjectListView>(form, "messageListView");
                // Rows are selected and checked before the dialog opens, so the dialog can read
                // them from the list.
                list.Items[0].Selected = true;
                list.Items[2].Selected = true;
                list.Items[1].Checked = true;
            });
        }

        [Fact]
        public void AsksForADestinationFirst()
        {
            InExportDialog("Inbox", (d, output) =>
            {
                // Clearing the field undoes the folder that InDialog set, as if none had been
                // browsed.
                Ui.Set(d, "outputpath", "");
                Ui.Get<Button>(d, "continueButton").PerformClick();
                Assert.Equal(new[] { "Select a destination folder." }, Ui.Messages);
                // Nothing may be written when no destination is given.
                Assert.Empty(Directory.GetFileSystemEntries(output));
            });
        }

        [Fact]
        public void FailedExportUnlocksTheDialogAndSaysWhy()
        {
            InExportDialog("Inbox", (d, output) =>
            {
                // A directory placed where the mbox file should go makes the write fail.
                Directory.CreateDirectory(Path.Combine(output, "Top of Personal FoldersInbox", "Top of Personal FoldersInbox.mbox"));
                Ui.Get<RadioButton>(d, "radioMBOX").Checked = true;
                Ui.Get<Button>(d, "continueButton").PerformClick();
                // Two messages are expected here, and the second must not be the success text.
                Ui.WaitFor(() => Ui.Messages.Count == 2);
                Assert.NotEqual(Done, Ui.Messages[1]);
                // After a failure, Continue must be enabled again.
                Assert.True(Ui.Get<Button>(d, "continueButton").Enabled);
            });
        }

        [Fact]
        public void CancelClosesOnlyOnYesAndStopsTheExport()
        {
            InExportDialog("Inbox", (d, output) =>
            {
                // LoadData is then called directly after Yes closed the dialog. The cancellation
                // must stop the export, leaving the folder present but empty of files.
                Ui.AssertClosesOnlyOnYes(d);
                Ui.Get<RadioButton>(d, "radioEML").Checked = true;
                d.LoadData(null, null);
                Assert.Empty(Directory.GetFiles(Path.Combine(output, "Top of Personal FoldersInbox")));
            });
        }
    }
}
