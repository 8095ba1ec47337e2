// Stand-in for the parts of Aspose.Email (a paid library, not served) that this program calls:
// the in-memory shape of a message and of a folder tree. PstReader.cs fills it from libpff,
// the Save and PST writer files write it out.
using System;
using System.Collections.Generic;
using Aspose.Email.Storage.Pst;

namespace Aspose.Email.Mapi
{
    public enum BodyContentType { PlainText, Html, Rtf }

    public enum MapiRecipientType { MAPI_ORIG = 0, MAPI_TO = 1, MAPI_CC = 2, MAPI_BCC = 3 }

    public class MapiRecipient
    {
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public MapiRecipientType RecipientType { get; set; }
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }
        public byte[] BinaryData { get; set; }
    }

    public partial class MapiMessage
    {
        public string Subject { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public DateTime DeliveryTime { get; set; }
        public string MessageClass { get; set; } = "IPM.Note";
        public BodyContentType BodyType { get; set; }
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public string BodyRtf { get; set; }
        public string Headers { get; set; } = "";
        public List<MapiRecipient> Recipients { get; } = new List<MapiRecipient>();
        public List<MapiAttachment> Attachments { get; } = new List<MapiAttachment>();
        // The item's tagged MAPI properties (property id << 16 | type -> value), kept for the
        // contact, appointment and task views that ToMapiMessageItem builds.
        public Dictionary<uint, object> Properties { get; } = new Dictionary<uint, object>();
    }
}

namespace Aspose.Email.Storage.Pst
{
    public class MessageInfo
    {
        public string EntryId { get; set; }
    }

    public class MessageInfoCollection : List<MessageInfo> { }

    public partial class FolderInfo
    {
        public string DisplayName { get; set; }
        public string ContainerClass { get; set; } = "";
        public string EntryId { get; set; }
        public FolderInfo Parent { get; set; }
        public PersonalStorage Storage { get; set; }
        public List<FolderInfo> SubFolders { get; } = new List<FolderInfo>();
        public MessageInfoCollection Contents { get; } = new MessageInfoCollection();

        public IEnumerable<FolderInfo> EnumerateFolders() { return SubFolders; }

        public MessageInfoCollection GetContents() { return Contents; }

        // The folder names from the top of the store down to this folder, joined with the
        // platform's separator (the root folder itself has no name in the path).
        public string RetrieveFullPath()
        {
            if (Parent == null) return "";
            string parent = Parent.RetrieveFullPath();
            return parent == "" ? DisplayName : parent + System.IO.Path.DirectorySeparatorChar + DisplayName;
        }
    }

    public partial class PersonalStorage : IDisposable
    {
        public FolderInfo RootFolder { get; set; }
    }
}
