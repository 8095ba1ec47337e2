// Stand-in for Aspose.Email's PST writer (a paid library, not served; no served package writes
// PST files). It does NOT write a PST: it writes the store name, the folder tree and each added
// message (headers and body) into the output file as plain readable text, each flushed as it is added.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion { Unicode }

    public enum StandardIpmFolder { Inbox, Outbox, SentItems, DeletedItems, Drafts, Appointments, Contacts, Journal, Notes, JunkEmail }

    public class MessageStore
    {
        readonly PersonalStorage storage;
        internal MessageStore(PersonalStorage storage) { this.storage = storage; }
        public void ChangeDisplayName(string name) => storage.Write("Store: " + name);
    }

    public partial class PersonalStorage
    {
        TextWriter output;

        public MessageStore Store => new MessageStore(this);

        public static PersonalStorage Create(string path, FileFormatVersion version) => OpenForWriting(path, false);

        // An existing stand-in file is kept as it is and added to.
        public static PersonalStorage FromFile(string path, bool writable) => OpenForWriting(path, true);

        static PersonalStorage OpenForWriting(string path, bool append)
        {
            var s = new PersonalStorage { output = new StreamWriter(path, append, new UTF8Encoding(false)) { AutoFlush = true } };
            s.RootFolder = new FolderInfo { DisplayName = "", Storage = s };
            if (!append)
                s.Write("# Plain-text stand-in for a PST file, not a PST: the store name, the folder tree and\n" +
                        "# each added message, in the order they were added.");
            return s;
        }

        internal void Write(string text) => output.Write(text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine) + Environment.NewLine);

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder kind)
        {
            switch (kind)
            {
                case StandardIpmFolder.Appointments: return RootFolder.AddSubFolder(name, "IPF.Appointment");
                case StandardIpmFolder.Contacts: return RootFolder.AddSubFolder(name, "IPF.Contact");
                case StandardIpmFolder.Journal: return RootFolder.AddSubFolder(name, "IPF.Journal");
                case StandardIpmFolder.Notes: return RootFolder.AddSubFolder(name, "IPF.StickyNote");
                default: return RootFolder.AddSubFolder(name, "IPF.Note");
            }
        }

        partial void OnDispose()
        {
            output?.Dispose();
            output = null;
        }
    }

    public partial class FolderInfo
    {
        public FolderInfo AddSubFolder(string name) => AddSubFolder(name, "IPF.Note");

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            var f = new FolderInfo { DisplayName = name, ContainerClass = containerClass, Parent = this, Storage = Storage };
            SubFolders.Add(f);
            Storage.Write("Folder: " + f.RetrieveFullPath() + " [" + containerClass + "]");
            return f;
        }

        public void AddMessage(MapiMessage m)
        {
            Storage.Write("--- Message in " + RetrieveFullPath() + " [" + m.MessageClass + "]\n" +
                "From: " + m.Addresses(MapiRecipientType.MAPI_ORIG) + "\nTo: " + m.Addresses(MapiRecipientType.MAPI_TO) +
                "\nCc: " + m.Addresses(MapiRecipientType.MAPI_CC) + "\nBcc: " + m.Addresses(MapiRecipientType.MAPI_BCC) +
                "\nDate: " + m.DeliveryTime.ToString("u") + "\nSubject: " + m.Subject +
                "\nAttachments: " + string.Join(", ", m.Attachments.Select(a => a.FileName + " (" + (a.BinaryData?.Length ?? 0) + " bytes)")) +
                "\n\n" + (string.IsNullOrEmpty(m.Body) ? m.BodyHtml : m.Body) + "\n--- End of message");
        }
    }
}
