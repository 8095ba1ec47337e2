/*
 * Writes mail data out of the form by opening or creating a personal storage (PST) file with
 * Aspose.Email, walking or building folder paths inside it, assembling MIME messages from header
 * strings and attachment lists, and saving them to disk, with helpers to dump bytes to a file and
 * read text back. CreatePST must run first, because initFolder and AddFolder start from
 * personalStorage.RootFolder. initFolder also sets the shared currentFolder, and ReleaseStore
 * disposes the storage at the end. Most steps swallow exceptions, so a failure usually shows up as
 * unchanged state or a default return value rather than as a thrown error.
 */
namespace AlbeZo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using Aspose.Email.Storage.Pst;
    using System.Runtime.InteropServices;

    public partial class SaveData : Form
    {
        /// <summary>
        /// Returns the string's length, or 0 when reading it throws; for a null argument the
        /// NullReferenceException is caught by the empty catch. For example, "abc" gives 3 and null
        /// gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int SafeLength(string obj)
        {
            int size = 0;
            try
            {
                size = obj.Length;
            }
            catch { }
            return size;
        }

        /// <summary>
        /// Removes a fixed set of markup fragments by plain, case-sensitive substring replacement
        /// in the order listed, then drops every &lt;br&gt;. Each Replace works on the previous
        /// result, so an earlier removal can join text into or out of a later pattern. For example,
        /// "a&lt;/t:b&lt;br&gt;" becomes "ab". The "&gt;&lt;/t:" and "&lt;/t:" fragments removed
        /// here are the same separators BuildMessage splits addresses on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string StripDecorations(string s)
        {
            s = s.Replace("<stream>", "");
            s = s.Replace("></t:", "");
            s = s.Replace("</t:", "");
            s = s.Replace("<stream>", "");
            s = s.Replace("<t:Control ClassName=\"IdcXmlHandle\">", "");
            s = s.Replace("<t:TrueValue>", "");
            s = s.Replace("<div name=\"exchange\">", "");
            s = s.Replace("<t:Section typename=\"DocumentSection\">", "");
            s = s.Replace("<t:Section>", "");
            return s.Replace("<br>", string.Empty);
        }

        /// <summary>
        /// Writes the whole array to the path, creating the file or truncating an existing one
        /// (FileMode.Create), and returns true. Any exception, such as a bad path, no access or a
        /// null array, is printed to the console and false is returned. The using block closes the
        /// stream before true is returned, so the file is complete when the caller sees success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                using (System.IO.FileStream _FileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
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
        /// Walks a path such as "Inbox\Work" one segment at a time from the storage root. At each
        /// level it descends into a subfolder whose DisplayName equals the segment, or creates one
        /// with AddSubFolder when none matches, then stores the final folder in currentFolder and
        /// returns its full path. An empty segment from a leading, trailing or doubled separator is
        /// matched or added like any other name. A failure on a segment is swallowed by the inner
        /// catch, and the walk continues from the same folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string initFolder(string FolderPath)
        {
            try
            {
                string[] segments = FolderPath.Split(Path.DirectorySeparatorChar);
                FolderInfo CurrFolder = personalStorage.RootFolder;

                foreach (string segment in segments)
                {
                    if (personalStorage != null)
                    {
                        try
                        {
                            // Matching is exact and case-sensitive, and the loop keeps going after
                            // a hit, so if several siblings share the name the last match wins.
                            IEnumerable<FolderInfo> subfolders = CurrFolder.EnumerateFolders();
                            bool exists = false;
                            foreach (FolderInfo subfolder in subfolders)
                            {
                                if (subfolder.DisplayName == segment)
                                {
                                    exists = true;
                                    CurrFolder = subfolder;
                                }
                            }

                            // With no match, the segment is created as a plain folder and the walk
                            // continues inside it, so missing intermediate folders are built in
                            // path order.
                            if (!exists)
                            {
                                CurrFolder = CurrFolder.AddSubFolder(segment);
                            }
                        }
                        catch
                        { }
                    }
                }
                // Only reached when the walk ran without an outer exception; otherwise
                // currentFolder keeps its previous value.
                currentFolder = CurrFolder;
            }
            catch
            { }
            // The path comes from currentFolder, not from the local CurrFolder, so it reports the
            // last walk that completed.
            return currentFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Opens the PST at pstPath if the file exists, otherwise creates a new Unicode-format one,
        /// keeping the result in personalStorage for the other methods. When the store name is
        /// non-empty, the display name is changed and predefined folders are requested. An
        /// exception from any CreatePredefinedFolder call skips the rest of that list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreatePST(string pstPath, string PSTStoreName)
        {
            // With numbering on, the store takes the numbered file name; else the name given.
            if (numberFilesCheckBox.Checked)
                PSTStoreName = storeFileName;

            // An existing file is opened rather than replaced, so repeated runs with the same path
            // add to the same storage.
            if (!File.Exists(pstPath))
                personalStorage = PersonalStorage.Create(pstPath, FileFormatVersion.Unicode);
            
            else
                personalStorage = PersonalStorage.FromFile(pstPath, true);

            // An empty name, after the numbering substitution above, skips both the rename and the
            // folder setup.
            if (PSTStoreName != "")
            {
                personalStorage.Store.ChangeDisplayName(PSTStoreName);
                try
                {
                    // These display names are the same strings AddFolder's fallback mapping tests
                    // segments against (for example "Drfat Mail" and "JunkMail"), so the two lists
                    // need to stay in step.
                    personalStorage.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    personalStorage.CreatePredefinedFolder("Drfat Mail", StandardIpmFolder.Drafts);
                    personalStorage.CreatePredefinedFolder("Outbox", StandardIpmFolder.Outbox);
                    personalStorage.CreatePredefinedFolder("JunkMail", StandardIpmFolder.JunkEmail);
                    personalStorage.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                    personalStorage.CreatePredefinedFolder("Entries", StandardIpmFolder.Notes);
                    personalStorage.CreatePredefinedFolder("Deleted Item", StandardIpmFolder.DeletedItems);
                }
                catch { }
            }
        }

        /// <summary>
        /// Disposes the storage opened by CreatePST and ignores any exception, including the
        /// NullReferenceException when nothing was opened. personalStorage still refers to the
        /// disposed object afterwards, so CreatePST must run again before any folder method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseStore()
        {
            try
            {
                personalStorage.Dispose();
            }
            catch
            { }
        }

        /// <summary>
        /// Walks folderPath from the root like initFolder, creating missing segments, but passes
        /// FolderType as the second argument of AddSubFolder. FolderType first has its IPM aliases
        /// folded to folder-type names; for example, "IPM.Task" becomes "TaskFolder", and other
        /// values pass through unchanged. It leaves currentFolder alone and returns the root
        /// folder's full path, not the path of the folder reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string AddFolder(string folderPath, string FolderType)
        {
            string[] segments = folderPath.Split(Path.DirectorySeparatorChar);
            if (FolderType == "AppointmentFolder" || FolderType == "IPM.Appointment")
                FolderType = "AppointmentFolder";
            else if (FolderType == "ContactFolder" || FolderType == "IPM.Contact")
                FolderType = "ContactFolder";
            else if (FolderType == "ConversationActionFolder" || FolderType == "IPM.ConversationAction")
                FolderType = "ConversationActionFolder";
            else if (FolderType == "JournalFolder" || FolderType == "IPM.Activity")
                FolderType = "JournalFolder";
            else if (FolderType == "TaskFolder" || FolderType == "IPM.Task")
                FolderType = "TaskFolder";

            // This line and the final return sit outside any try, so a null personalStorage throws
            // to the caller here.
            FolderInfo CurrFolder = personalStorage.RootFolder;

            foreach (string segment in segments)
            {
                if (personalStorage != null)
                {
                    try
                    {
                        IEnumerable<FolderInfo> subfolders = CurrFolder.EnumerateFolders();
                        bool exists = false;
                        foreach (FolderInfo subfolder in subfolders)
                        {
                            if (subfolder.DisplayName == segment)
                            {
                                exists = true;
                                CurrFolder = subfolder;
                            }
                        }

                        if (!exists)
                        {
                            // An empty type is chosen once, from the first segment that has to be
                            // created, and every later new segment in the same path reuses it. For
                            // example, "Inbox\Sub" with neither folder present gives both the
                            // AppointmentFolder type. With Inbox already present, only Sub is
                            // created, and it gets "SearchRoot" because "Sub" matches no listed
                            // name.
                            if (FolderType == "")
                            {
                                if (segment == "JunkMail")
                                    FolderType = "SearchRoot";
                                else if (segment == "Drfat Mail")
                                    FolderType = "TaskFolder";
                                else if (segment == "Inbox")
                                    FolderType = "AppointmentFolder";
                                else if (segment == "Outbox")
                                    FolderType = "ContactFolder";
                                else if (segment == "JournalFolder")
                                    FolderType = "JournalFolder";
                                else if (segment == "Conversation Actions")
                                    FolderType = "ConversationActionFolder";
                                else
                                    FolderType = "SearchRoot";
                            }
                            // A failed creation is swallowed by the catch below and CurrFolder
                            // stays at the parent, so the next segment is looked up under that
                            // parent.
                            CurrFolder = CurrFolder.AddSubFolder(segment, FolderType);
                        }
                    }
                    catch
                    { }
                }
            }
            return personalStorage.RootFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Builds a multipart/mixed MIME message from string fields, writes it to fileToSave and
        /// returns that same path whether or not writing succeeded. Each recipient field is split
        /// on a fixed run of spaces into entries. An entry without "&gt;&lt;/t:" becomes an address
        /// from the whole entry, while one with it takes the text before as the name and the text
        /// after as the address. Every part has its own try, so a bad field is dropped and the rest
        /// of the message is still built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildMessage(string fileToSave, string headers, string bodyText, string bodyContentType, string AttachedFiles, string From, string To, string cc, string Bcc, string Date, string Subject)
        {
            string fileName = "";
            try
            {
                Mime oMail = new Mime();
                MimeEntity oMEntity = oMail.MainEntity;
                oMEntity.To = new AddressList();
                To = To.Trim();
                // To is trimmed before the test, so a field of only spaces is skipped; the other
                // fields test for empty before trimming.
                if (To != "")
                {
                    try
                    {
                        foreach (string entry in Regex.Split(To, "            "))
                        {
                            if (entry != "")
                            {
                                // The separator contains no regex metacharacters, so it is matched
                                // literally. For example, "Name></t:box@host" splits into "Name"
                                // and "box@host"; with more than two pieces only the first two are
                                // used.
                                string[] parts = Regex.Split(entry, "></t:");
                                int nLen = 0;
                                string username = "";
                                string email = "";
                                nLen = parts.Length;
                                if (nLen == 1)
                                {
                                    oMEntity.To.Add(new MailboxAddress(entry));
                                }
                                else
                                {
                                    if (nLen > 1)
                                    {
                                        username = parts[0];
                                        email = parts[1];
                                        // Any further "</t:" left in the address part becomes
                                        // "<br>", the same tag StripDecorations deletes.
                                        email = email.Replace("</t:", "<br>");
                                    }
                                    // When name and address text are identical, only one value is
                                    // passed, so the address is not repeated as a display name.
                                    if (username == email)
                                        oMEntity.To.Add(new MailboxAddress(username));
                                    else
                                        oMEntity.To.Add(new MailboxAddress(username, email));
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // From, cc and Bcc repeat the To logic, but each creates its AddressList only when
                // the field is non-empty and trims it inside the check.
                if (From != "")
                {
                    try
                    {
                        oMEntity.From = new AddressList();
                        From = From.Trim();
                        foreach (string entry in Regex.Split(From, "            "))
                        {
                            if (entry != "")
                            {
                                string[] parts = Regex.Split(entry, "></t:");
                                int nLen = 0;

                                nLen = parts.Length;
                                if (nLen == 1)
                                    oMEntity.From.Add(new MailboxAddress(entry));
                                else
                                {
                                    string username = "";
                                    string email = "";
                                    if (nLen > 1)
                                    {
                                        username = parts[0];
                                        email = parts[1];
                                        email = email.Replace("</t:", "<br>");
                                    }
                                    if (username == email)
                                        oMEntity.From.Add(new MailboxAddress(username));
                                    else
                                        oMEntity.From.Add(new MailboxAddress(username, email));
                                }
                            }
                        }
                    }
                    catch
                    { }
                }

                if (cc != "")
                {
                    try
                    {
                        oMEntity.Cc = new AddressList();
                        cc = cc.Trim();
                        foreach (string entry in Regex.Split(cc, "            "))
                        {
                            if (entry != "")
                            {
                                string[] parts = Regex.Split(entry, "></t:");
                                int nLen = 0;
                                nLen = parts.Length;
                                if (nLen == 1)
                                {
                                    oMEntity.Cc.Add(new MailboxAddress(entry));
                                }
                                else
                                {
                                    string username = "";
                                    string email = "";
                                    if (nLen > 1)
                                    {
                                        username = parts[0];
                                        email = parts[1];
                                        email = email.Replace("</t:", "<br>");
                                    }
                                    if (username == email)
                                        oMEntity.Cc.Add(new MailboxAddress(username));
                                    else
                                        oMEntity.Cc.Add(new MailboxAddress(username, email));
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                if (Bcc != "")
                {
                    try
                    {
                        oMEntity.Bcc = new AddressList();
                        Bcc = Bcc.Trim();
                        foreach (string entry in Regex.Split(Bcc, "            "))
                        {
                            if (entry != "")
                            {
                                string[] parts = Regex.Split(entry, "></t:");
                                int nLen = 0;
                                nLen = parts.Length;
                                if (nLen == 1)
                                    oMEntity.Bcc.Add(new MailboxAddress(entry));
                                else
                                {
                                    string username = "";
                                    string email = "";
                                    if (nLen > 1)
                                    {
                                        username = parts[0];
                                        email = parts[1];
                                        email = email.Replace("</t:", "<br>");
                                    }
                                    if (username == email)
                                        oMEntity.Bcc.Add(new MailboxAddress(username));
                                    else
                                        oMEntity.Bcc.Add(new MailboxAddress(username, email));
                                }
                            }
                        }
                    }
                    catch
                    { }
                }
                // DateTime.Parse uses the current culture, and text it cannot parse leaves the
                // date unset by this method.
                if (Date != null && Date != "")
                {
                    try
                    {
                        oMEntity.Date = DateTime.Parse(Date);
                    }
                    catch
                    { }
                }
                // A null Subject is skipped, but an empty one is still assigned.
                if (Subject != null)
                    oMEntity.Subject = Subject;
                try
                {
                    oMEntity.ContentType = MediaType_enum.Multipart_mixed;
                    if (AttachedFiles != "")
                    {
                        // AttachedFiles is a list of paths joined by "#@#", and empty pieces such
                        // as one from a trailing separator are skipped. Each file becomes a base64
                        // attachment part named by its file name only, so "C:\in\a.pdf" gives
                        // "a.pdf". The try wraps the whole loop, so a file that cannot be read
                        // stops the remaining attachments.
                        foreach (string attachmentPath in Regex.Split(AttachedFiles, "#@#"))
                        {
                            if (attachmentPath != "")
                            {
                                fileName = System.IO.Path.GetFileName(attachmentPath);
                                MimeEntity child = oMEntity.ChildEntities.Add();
                                child.ContentType = MediaType_enum.Application_octet_stream;
                                child.ContentDisposition = ContentDisposition_enum.Attachment;
                                child.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                child.ContentDisposition_FileName = fileName;
                                child.DataFromFile(attachmentPath);
                            }
                        }
                    }
                }
                catch
                { }
                try
                {
                    // The body part is added after all attachments. It is added even when
                    // bodyContentType matches neither header string exactly, including the
                    // trailing semicolon and charset text, and then it gets no content.
                    MimeEntity oContentEntity = oMEntity.ChildEntities.Add();
                    if (bodyContentType == "Content-Type: text/plain;")
                    {
                        oContentEntity.ContentType = MediaType_enum.Text_plain;
                        oContentEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        oContentEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        oContentEntity.DataText = bodyText;
                    }
                    else if (bodyContentType == "Content-Type: text/html; charset=unicode-1-1-utf-8")
                    {
                        oContentEntity.ContentType = MediaType_enum.Text_html;
                        oContentEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        oContentEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        oContentEntity.DataText = bodyText;
                    }
                }
                catch
                {
                }
                // The write sits inside the outer try, so a failure is silent and the returned
                // path may not exist.
                oMail.ToFile(fileToSave);
            }
            catch
            {}
            return fileToSave;
        }

        /// <summary>
        /// Reads the file one character at a time as UTF-8 with byte-order-mark detection on, so a
        /// file with a UTF-16 or UTF-32 mark is decoded by that encoding. It returns the text with
        /// every NUL character dropped; for example, "a", "\0", "b" gives "ab". Read yields UTF-16
        /// code units, so a character outside the basic plane is appended as its two surrogate
        /// halves in order. Nothing is caught here, so a missing file throws to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadFileText(string filePath)
        {
            StreamReader reader;

            string strContent = "";
            char nextchar;
            int count = 0;

            reader = new StreamReader(filePath, System.Text.Encoding.UTF8, true);
            while (!reader.EndOfStream)
            {
                nextchar = (char)reader.Read();
                if (Convert.ToInt32(nextchar) != 0)
                {
                    strContent = strContent + nextchar;
                }
                count++;
            }
            reader.Close();
            reader.Dispose();
            return strContent;
        }
    }
}
