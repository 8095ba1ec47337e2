/*
 * Holds small context classes that push export progress to the form's progress bar and labels.
 * Each export variant has three kinds of class. A folder-level class's UpdateFolderProgress sizes
 * the bar from a folder's message count and names the folder. A counter class holds the running
 * position and the total. A message-level class's UpdateProgress moves the bar to that position
 * and names the current message. All contexts reach the form through an ExportContext owner, and
 * counters are reference objects, so every context holding the same counter sees its changes. For
 * one folder, sizing the bar before moving it keeps Value inside the bar's range.
 */
using System;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace AlbeZo
{
    public partial class SaveData : Form
    {
        private sealed partial class MessageTextUpdater
        {
            /// <summary>
            /// Counters.Index must stay within the bar's Maximum, as in the other message contexts.
            /// </summary>
            public void UpdateProgress()
            {
                // A WinForms ProgressBar throws ArgumentOutOfRangeException when Value is set
                // outside Minimum to Maximum, so an Index past the folder's Maximum fails here.
                Owner.Form.ExportProgress.Value = Counters.Index;
                // A null subject leaves the previous status text in place instead of printing an
                // empty name.
                if (message.Subject != null)
                {
                    // Index and counter read as position and total: Index 3 with counter 12 and
                    // subject Invoice gives "File 3 of 12. Processing File Invoice."
                    Owner.Form.StatusLabel.Text = "File " + Counters.Index + " of " + Counters.counter + ". Processing File " + message.Subject + ".";
                }
            }
        }

        /// <summary>
        /// Per-folder setup. Owner, folderInfo and messageInfoCollection must all be set before
        /// UpdateFolderProgress runs, since it reads each of them.
        /// </summary>
        private sealed class FolderExportContext
        {
            public ExportContext Owner;
            public FolderInfo folderInfo;
            public MessageInfoCollection messageInfoCollection;

            public void UpdateFolderProgress()
            {
                // Maximum is the message count plus one. A folder with 40 messages gives 41, so
                // every Index from 0 to 41 fits, and an empty folder still gets a Maximum of 1.
                Owner.Form.ExportProgress.Maximum = messageInfoCollection.Count + 1;
                // RetrieveFullPath gives the folder's path within the store, and that path is
                // shown in the current-folder label.
                Owner.Form.CurrentFolderLink.Text = "Total emails are in folder " + folderInfo.RetrieveFullPath().ToString() + ".";
            }
        }

        /// <summary>
        /// Because this is a class, contexts that share one instance read the same Index and
        /// counter.
        /// </summary>
        private sealed class FolderMessageCounter
        {
            public int Index;
            public int counter;
        }

        private sealed class FolderMessageContext
        {
            /// <summary>
            /// Index in this counter must stay within the Maximum set by FolderSetup for the same
            /// folder.
            /// </summary>
            public FolderMessageCounter Counters;
            public FolderExportContext FolderSetup;
            public ExportContext Owner;
            public MapiMessage message;

            public void UpdateProgress()
            {
                Owner.Form.ExportProgress.Value = Counters.Index;
                if (message.Subject != null)
                {
                    Owner.Form.StatusLabel.Text = "File " + Counters.Index + " of " + Counters.counter + ". Processing File " + message.Subject + ".";
                }
            }
        }

        private sealed class EmlFolderContext
        {
            public ExportContext Owner;
            public FolderInfo folderInfo;
            public MessageInfoCollection messageInfoCollection;

            public void UpdateFolderProgress()
            {
                // Sizing is the same as in the other folder contexts: message count plus one.
                Owner.Form.ExportProgress.Maximum = messageInfoCollection.Count + 1;
                Owner.Form.CurrentFolderLink.Text = "Total emails are in folder " + folderInfo.RetrieveFullPath().ToString() + ".";
            }
        }

        private sealed class EmlMessageCounter
        {
            public int Index;
            public int counter;
        }

        private sealed class EmlMessageContext
        {
            public EmlMessageCounter Counters;
            public EmlFolderContext FolderSetup;
            public ExportContext Owner;
            public MapiMessage message;

            public void UpdateProgress()
            {
                Owner.Form.ExportProgress.Value = Counters.Index;
                // Unlike the other message contexts, this check also skips an empty subject, so a
                // blank subject never overwrites the status label.
                if (!string.IsNullOrEmpty(message.Subject))
                {
                    Owner.Form.StatusLabel.Text = "File " + Counters.Index + " of " + Counters.counter + ". Processing File " + message.Subject + ".";
                }
            }
        }

        private sealed class FolderInfoHolder
        {
            public FolderInfo folderInfo;
        }

        /// <summary>
        /// Reads its folder through a FolderInfoHolder instead of a direct field, so the folder
        /// named is whichever one the holder points to when UpdateFolderProgress runs.
        /// </summary>
        private sealed class FolderTextHandler
        {
            public FolderInfoHolder FolderInfoHolder;
            public ExportContext Owner;
            public MessageInfoCollection messageInfoCollection;

            public void UpdateFolderProgress()
            {
                Owner.Form.ExportProgress.Maximum = messageInfoCollection.Count + 1;
                // Throws if the holder or its folderInfo is null at call time.
                Owner.Form.CurrentFolderLink.Text = "Total emails are in folder " + FolderInfoHolder.folderInfo.RetrieveFullPath().ToString() + ".";
            }
        }

        private sealed class MboxMessageCounter
        {
            public int Index;
            public int counter;
        }

        private sealed class MboxMessageContext
        {
            public MboxMessageCounter Counters;
            public FolderTextHandler FolderSetup;
            /// <summary>
            /// May be the same holder that FolderSetup uses. Changing its folderInfo is then seen
            /// by both objects.
            /// </summary>
            public FolderInfoHolder FolderInfoHolder;
            public ExportContext Owner;
            public MapiMessage message;

            public void UpdateProgress()
            {
                Owner.Form.ExportProgress.Value = Counters.Index;
                if (message.Subject != null)
                {
                    Owner.Form.StatusLabel.Text = "File " + Counters.Index + " of " + Counters.counter + ". Processing File " + message.Subject + ".";
                }
            }
        }

        private sealed class CsvFolderContext
        {
            public ExportContext Owner;
            public FolderInfo folderInfo;
            public MessageInfoCollection messageInfoCollection;

            public void UpdateFolderProgress()
            {
                // Sizing is count plus one, so the final Index equal to the count is still in
                // range.
                Owner.Form.ExportProgress.Maximum = messageInfoCollection.Count + 1;
                Owner.Form.CurrentFolderLink.Text = "Total emails are in folder " + folderInfo.RetrieveFullPath().ToString() + ".";
            }
        }

        private sealed class CsvMessageCounter
        {
            public int Index;
            public int counter;
        }

        private sealed class CsvMessageContext
        {
            public CsvMessageCounter Counters;
            public CsvFolderContext FolderSetup;
            public ExportContext Owner;
            public MapiMessage message;

            public void UpdateProgress()
            {
                Owner.Form.ExportProgress.Value = Counters.Index;
                if (message.Subject != null)
                {
                    Owner.Form.StatusLabel.Text = "File " + Counters.Index + " of " + Counters.counter + ". Processing File " + message.Subject + ".";
                }
            }
        }

        /// <summary>
        /// Folder-level setup for the HTML message context, with the same sizing and label text as
        /// the other folder classes.
        /// </summary>
        private sealed class FolderTextWorker
        {
            public ExportContext Owner;
            public FolderInfo folderInfo;
            public MessageInfoCollection messageInfoCollection;

            public void UpdateFolderProgress()
            {
                Owner.Form.ExportProgress.Maximum = messageInfoCollection.Count + 1;
                Owner.Form.CurrentFolderLink.Text = "Total emails are in folder " + folderInfo.RetrieveFullPath().ToString() + ".";
            }
        }

        private sealed class HtmlMessageCounter
        {
            public int Index;
            public int counter;
        }

        private sealed class HtmlMessageContext
        {
            public HtmlMessageCounter Counters;
            /// <summary>
            /// Its UpdateFolderProgress should run before this context's UpdateProgress for the
            /// folder, so that Value is checked against the new Maximum.
            /// </summary>
            public FolderTextWorker FolderSetup;
            public ExportContext Owner;
            public MapiMessage message;

            public void UpdateProgress()
            {
                Owner.Form.ExportProgress.Value = Counters.Index;
                if (message.Subject != null)
                {
                    // The status text format is identical to the other message contexts, so all
                    // export paths read the same in the label.
                    Owner.Form.StatusLabel.Text = "File " + Counters.Index + " of " + Counters.counter + ". Processing File " + message.Subject + ".";
                }
            }
        }
    }
}
