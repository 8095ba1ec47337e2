// Stand-in for the reading part of Aspose.Email's PersonalStorage (a paid library, not served):
// a .pst/.ost file is read through Debian's libpff (libpff.so.1) by P/Invoke. The folder tree is
// built when the file is opened; messages are read from the still open file when extracted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public partial class PersonalStorage
    {
        IntPtr file;
        readonly Dictionary<string, FolderInfo> folders = new Dictionary<string, FolderInfo>();

        public static PersonalStorage FromFile(string path)
        {
            var s = new PersonalStorage();
            try
            {
                Ok(libpff_file_initialize(ref s.file, ref E));
                // The flag 1 asks libpff for read access only, so unlike Aspose.Email's
                // PersonalStorage this one opens the file for reading and never changes it.
                Ok(libpff_file_open(s.file, path, 1, ref E));
                IntPtr root = IntPtr.Zero;
                Ok(libpff_file_get_root_folder(s.file, ref root, ref E));
                s.RootFolder = s.ReadFolder(root, null);
                return s;
            }
            catch { s.Close(); throw; }
        }

        FolderInfo ReadFolder(IntPtr item, FolderInfo parent)
        {
            try
            {
                var p = new Dictionary<uint, object>();
                Props(item, 0, p, 0x3001, 0x3613);
                var f = new FolderInfo { DisplayName = Str(p, 0x3001) ?? "", ContainerClass = Str(p, 0x3613) ?? "", EntryId = Id(item), Parent = parent, Storage = this };
                folders[f.EntryId] = f;
                Ok(libpff_folder_get_number_of_sub_folders(item, out int n, ref E));
                for (int i = 0; i < n; i++)
                {
                    IntPtr sub = IntPtr.Zero;
                    Ok(libpff_folder_get_sub_folder(item, i, ref sub, ref E));
                    f.SubFolders.Add(ReadFolder(sub, f));
                }
                Ok(libpff_folder_get_number_of_sub_messages(item, out n, ref E));
                for (int i = 0; i < n; i++)
                {
                    IntPtr m = IntPtr.Zero;
                    Ok(libpff_folder_get_sub_message(item, i, ref m, ref E));
                    // Each MessageInfo gets only its entry id here, whereas Aspose.Email's also
                    // carries the subject and message class; this stub reads those only in
                    // ExtractMessage.
                    try { f.Contents.Add(new MessageInfo { EntryId = Id(m) }); }
                    finally { Free(m); }
                }
                return f;
            }
            finally { Free(item); }
        }

        public FolderInfo GetFolderById(string entryId) => folders.TryGetValue(entryId, out var f) ? f : null;

        public MapiMessage ExtractMessage(MessageInfo info)
        {
            lock (folders)
            {
                IntPtr m = IntPtr.Zero, r = IntPtr.Zero;
                Ok(libpff_file_get_item_by_identifier(file, uint.Parse(info.EntryId), ref m, ref E));
                try
                {
                    var msg = new MapiMessage();
                    var p = msg.Properties;
                    Props(m, 0, p);
                    msg.Subject = Str(p, 0x37);
                    msg.MessageClass = Str(p, 0x1A) ?? msg.MessageClass;
                    msg.SenderName = Str(p, 0xC1A);
                    msg.SenderEmailAddress = Str(p, 0x5D01) ?? Str(p, 0xC1F);
                    msg.DeliveryTime = Date(p, 0xE06) ?? Date(p, 0x39) ?? Date(p, 0x3007) ?? default;
                    msg.Headers = Str(p, 0x7D) ?? "";
                    msg.Body = Text(Body(m, libpff_message_get_plain_text_body_size, libpff_message_get_plain_text_body), Encoding.UTF8);
                    int cp = p.TryGetValue(0x3FDE0003, out var c) ? (int)c : 65001;
                    msg.BodyHtml = Text(Body(m, libpff_message_get_html_body_size, libpff_message_get_html_body), Encoding.GetEncoding(cp));
                    msg.BodyRtf = Text(Body(m, libpff_message_get_rtf_body_size, libpff_message_get_rtf_body), Encoding.UTF8);
                    msg.BodyType = msg.BodyHtml != null ? BodyContentType.Html : msg.Body == null && msg.BodyRtf != null ? BodyContentType.Rtf : BodyContentType.PlainText;
                    if (Has(libpff_message_get_recipients(m, ref r, ref E)))
                        try
                        {
                            Ok(libpff_item_get_number_of_record_sets(r, out int n, ref E));
                            for (int i = 0; i < n; i++)
                            {
                                var q = new Dictionary<uint, object>();
                                Props(r, i, q, 0x3001, 0x39FE, 0x3003, 0xC15);
                                msg.Recipients.Add(new MapiRecipient
                                {
                                    DisplayName = Str(q, 0x3001),
                                    EmailAddress = Str(q, 0x39FE) ?? Str(q, 0x3003),
                                    RecipientType = (MapiRecipientType)((q.TryGetValue(0xC150003, out var t) ? (int)t : (int)MapiRecipientType.MAPI_TO) & 3)
                                });
                            }
                        }
                        finally { Free(r); }
                    Ok(libpff_message_get_number_of_attachments(m, out int na, ref E));
                    for (int i = 0; i < na; i++)
                    {
                        IntPtr a = IntPtr.Zero;
                        Ok(libpff_message_get_attachment(m, i, ref a, ref E));
                        try
                        {
                            var q = new Dictionary<uint, object>();
                            Props(a, 0, q, 0x3707, 0x3704, 0x3701);
                            msg.Attachments.Add(new MapiAttachment
                            {
                                FileName = Str(q, 0x3707) ?? Str(q, 0x3704),
                                BinaryData = q.TryGetValue(0x37010102, out var d) ? (byte[])d : new byte[0]
                            });
                        }
                        finally { Free(a); }
                    }
                    return msg;
                }
                finally { Free(m); }
            }
        }

        public void Dispose()
        {
            Close();
            OnDispose();
        }

        partial void OnDispose();

        void Close()
        {
            if (file == IntPtr.Zero) return;
            libpff_file_close(file, ref E);
            libpff_file_free(ref file, ref E);
            libpff_error_free(ref E);
        }

        // Reads the values of one record set (property id << 16 | type; strings as type 0x001F,
        // named properties under their numeric long id), or only those with the given ids.
        static void Props(IntPtr item, int set, Dictionary<uint, object> into, params uint[] only)
        {
            IntPtr rs = IntPtr.Zero;
            Ok(libpff_item_get_record_set_by_index(item, set, ref rs, ref E));
            try
            {
                Ok(libpff_record_set_get_number_of_entries(rs, out int n, ref E));
                for (int i = 0; i < n; i++)
                {
                    IntPtr en = IntPtr.Zero, named = IntPtr.Zero;
                    Ok(libpff_record_set_get_entry_by_index(rs, i, ref en, ref E));
                    try
                    {
                        Ok(libpff_record_entry_get_entry_type(en, out uint id, ref E));
                        Ok(libpff_record_entry_get_value_type(en, out uint type, ref E));
                        if (id >= 0x8000)
                        {
                            if (!Has(libpff_record_entry_get_name_to_id_map_entry(en, ref named, ref E))) continue;
                            Ok(libpff_name_to_id_map_entry_get_type(named, out byte kind, ref E));
                            if (kind != 'n') continue;
                            Ok(libpff_name_to_id_map_entry_get_number(named, out id, ref E));
                        }
                        if (only.Length > 0 && Array.IndexOf(only, id) < 0) continue;
                        object v = null;
                        if (type == 0x1F || type == 0x1E)
                        {
                            Ok(libpff_record_entry_get_data_as_utf8_string_size(en, out IntPtr size, ref E));
                            var b = new byte[(long)size];
                            if (b.Length > 1) Ok(libpff_record_entry_get_data_as_utf8_string(en, b, size, ref E));
                            string s = Encoding.UTF8.GetString(b).TrimEnd('\0');
                            // A subject may start with \x01 and the length of its prefix.
                            v = id == 0x37 && s.Length > 1 && s[0] == '\x01' ? s.Substring(2) : s;
                            type = 0x1F;
                        }
                        else
                        {
                            Ok(libpff_record_entry_get_data_size(en, out IntPtr size, ref E));
                            var b = new byte[(long)size];
                            if (b.Length > 0) Ok(libpff_record_entry_get_data(en, b, size, ref E));
                            long ft = b.Length >= 8 ? BitConverter.ToInt64(b, 0) : -1;
                            if (type == 0x102) v = b;
                            else if (type == 0x40 && ft >= 0 && ft <= DateTime.MaxValue.ToFileTimeUtc()) v = DateTime.FromFileTimeUtc(ft);
                            else if (type == 0x03 && b.Length >= 4) v = BitConverter.ToInt32(b, 0);
                            else if (type == 0x0B && b.Length > 0) v = b[0] != 0;
                        }
                        if (v != null) into[id << 16 | type] = v;
                    }
                    finally { libpff_record_entry_free(ref en, ref E); }
                }
            }
            finally { libpff_record_set_free(ref rs, ref E); }
        }

        internal static string Str(Dictionary<uint, object> p, uint id) => p.TryGetValue(id << 16 | 0x1F, out var v) ? (string)v : null;

        internal static DateTime? Date(Dictionary<uint, object> p, uint id) => p.TryGetValue(id << 16 | 0x40, out var v) ? (DateTime?)v : null;

        static string Id(IntPtr item)
        {
            // Entry ids here are libpff's numeric item identifiers written as decimal text, not
            // the MAPI entry ids Aspose.Email gives folders and messages, so an id saved from one
            // is not found by the other, and ExtractMessage's uint.Parse throws on a non-numeric
            // one.
            Ok(libpff_item_get_identifier(item, out uint id, ref E));
            return id.ToString();
        }

        static byte[] Body(IntPtr m, SizeFn size, BodyFn body)
        {
            if (!Has(size(m, out IntPtr n, ref E))) return null;
            var b = new byte[(long)n];
            Ok(body(m, b, n, ref E));
            return b;
        }

        static string Text(byte[] b, Encoding enc) => b == null ? null : enc.GetString(b).TrimEnd('\0');

        static void Free(IntPtr item) => libpff_item_free(ref item, ref E);

        // libpff returns 1 for done, 0 for not there and -1 for an error, which it describes in E.
        static bool Has(int rc)
        {
            if (rc >= 0) return rc == 1;
            var b = new byte[1024];
            libpff_error_sprint(E, b, (IntPtr)b.Length);
            libpff_error_free(ref E);
            throw new IOException("libpff: " + Encoding.UTF8.GetString(b).TrimEnd('\0'));
        }

        static void Ok(int rc)
        {
            if (!Has(rc)) throw new IOException("libpff: the file holds no such item");
        }

        [ThreadStatic] static IntPtr E;
        const string Pff = "libpff.so.1";
        delegate int SizeFn(IntPtr m, out IntPtr n, ref IntPtr e);
        delegate int BodyFn(IntPtr m, byte[] b, IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_error_sprint(IntPtr e, byte[] s, IntPtr n);
        [DllImport(Pff)] static extern void libpff_error_free(ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_file_initialize(ref IntPtr f, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_file_open(IntPtr f, string path, int flags, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_file_close(IntPtr f, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_file_free(ref IntPtr f, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_file_get_root_folder(IntPtr f, ref IntPtr item, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_file_get_item_by_identifier(IntPtr f, uint id, ref IntPtr item, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_item_free(ref IntPtr item, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_item_get_identifier(IntPtr item, out uint id, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_item_get_number_of_record_sets(IntPtr item, out int n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_item_get_record_set_by_index(IntPtr item, int i, ref IntPtr rs, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_set_free(ref IntPtr rs, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_set_get_number_of_entries(IntPtr rs, out int n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_set_get_entry_by_index(IntPtr rs, int i, ref IntPtr en, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_free(ref IntPtr en, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_get_entry_type(IntPtr en, out uint t, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_get_value_type(IntPtr en, out uint t, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_get_name_to_id_map_entry(IntPtr en, ref IntPtr named, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_name_to_id_map_entry_get_type(IntPtr named, out byte t, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_name_to_id_map_entry_get_number(IntPtr named, out uint n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_get_data_size(IntPtr en, out IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_get_data(IntPtr en, byte[] b, IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_get_data_as_utf8_string_size(IntPtr en, out IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_record_entry_get_data_as_utf8_string(IntPtr en, byte[] b, IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_folder_get_number_of_sub_folders(IntPtr f, out int n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_folder_get_sub_folder(IntPtr f, int i, ref IntPtr sub, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_folder_get_number_of_sub_messages(IntPtr f, out int n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_folder_get_sub_message(IntPtr f, int i, ref IntPtr m, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_recipients(IntPtr m, ref IntPtr r, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_number_of_attachments(IntPtr m, out int n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_attachment(IntPtr m, int i, ref IntPtr a, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_plain_text_body_size(IntPtr m, out IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_plain_text_body(IntPtr m, byte[] b, IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_html_body_size(IntPtr m, out IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_html_body(IntPtr m, byte[] b, IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_rtf_body_size(IntPtr m, out IntPtr n, ref IntPtr e);
        [DllImport(Pff)] static extern int libpff_message_get_rtf_body(IntPtr m, byte[] b, IntPtr n, ref IntPtr e);
    }
}
