// Stand-in for the small MIME builder library the program used (global namespace): the caller
// fills a tree of entities; ToFile hands it on to MimeKit, which builds and writes the message.
using System;
using System.Collections.Generic;
using System.IO;

public enum MediaType_enum { NotSpecified, Multipart_mixed, Application_octet_stream, Text_plain, Text_html }

public enum ContentDisposition_enum { NotSpecified, Attachment, Inline }

public enum ContentTransferEncoding_enum { NotSpecified, Base64, QuotedPrintable }

public class MailboxAddress
{
    public string DisplayName, Address;
    public MailboxAddress(string address) : this("", address) { }
    public MailboxAddress(string displayName, string address) { DisplayName = displayName; Address = address; }

    // MimeKit refuses text that is not an address (the callers pass bare names too): such text
    // is kept as the display name of an empty address.
    internal MimeKit.MailboxAddress ToMimeKit()
    {
        try { return new MimeKit.MailboxAddress(DisplayName, Address ?? ""); }
        catch (MimeKit.ParseException) { return new MimeKit.MailboxAddress(string.IsNullOrEmpty(DisplayName) ? Address : DisplayName, ""); }
    }
}

public class AddressList : List<MailboxAddress> { }

public class MimeEntityCollection : List<MimeEntity>
{
    public MimeEntity Add()
    {
        var e = new MimeEntity();
        Add(e);
        return e;
    }
}

public class MimeEntity
{
    public AddressList To { get; set; }
    public AddressList From { get; set; }
    public AddressList Cc { get; set; }
    public AddressList Bcc { get; set; }
    public DateTime Date { get; set; }
    public string Subject { get; set; }
    public MediaType_enum ContentType { get; set; }
    public ContentDisposition_enum ContentDisposition { get; set; }
    public ContentTransferEncoding_enum ContentTransferEncoding { get; set; }
    public string ContentDisposition_FileName { get; set; }
    public string DataText { get; set; }
    public MimeEntityCollection ChildEntities { get; } = new MimeEntityCollection();
    byte[] data;

    public void DataFromFile(string path) { data = File.ReadAllBytes(path); }

    // This entity as a MimeKit part; null for a part whose content type was never set.
    internal MimeKit.MimeEntity ToMimeKit()
    {
        MimeKit.MimePart part;
        switch (ContentType)
        {
            case MediaType_enum.Multipart_mixed:
                var multipart = new MimeKit.Multipart("mixed");
                foreach (var child in ChildEntities)
                {
                    var c = child.ToMimeKit();
                    if (c != null) multipart.Add(c);
                }
                return multipart;
            case MediaType_enum.Text_plain:
            case MediaType_enum.Text_html:
                part = new MimeKit.TextPart(ContentType == MediaType_enum.Text_html ? "html" : "plain") { Text = DataText ?? "" };
                break;
            case MediaType_enum.Application_octet_stream:
                part = new MimeKit.MimePart("application", "octet-stream")
                {
                    Content = new MimeKit.MimeContent(new MemoryStream(data ?? System.Text.Encoding.UTF8.GetBytes(DataText ?? "")))
                };
                break;
            default:
                return null;
        }
        if (ContentTransferEncoding == ContentTransferEncoding_enum.Base64) part.ContentTransferEncoding = MimeKit.ContentEncoding.Base64;
        if (ContentTransferEncoding == ContentTransferEncoding_enum.QuotedPrintable) part.ContentTransferEncoding = MimeKit.ContentEncoding.QuotedPrintable;
        if (ContentDisposition != ContentDisposition_enum.NotSpecified)
            part.ContentDisposition = new MimeKit.ContentDisposition(ContentDisposition == ContentDisposition_enum.Attachment ? "attachment" : "inline");
        if (ContentDisposition_FileName != null) part.FileName = ContentDisposition_FileName;
        return part;
    }
}

public class Mime
{
    public MimeEntity MainEntity { get; } = new MimeEntity();

    public void ToFile(string path)
    {
        var e = MainEntity;
        var m = new MimeKit.MimeMessage();
        void Copy(AddressList from, MimeKit.InternetAddressList to)
        {
            if (from != null)
                foreach (var a in from) to.Add(a.ToMimeKit());
        }
        Copy(e.From, m.From);
        Copy(e.To, m.To);
        Copy(e.Cc, m.Cc);
        Copy(e.Bcc, m.Bcc);
        if (e.Date != default) m.Date = e.Date;
        if (e.Subject != null) m.Subject = e.Subject;
        m.Body = e.ToMimeKit();
        m.WriteTo(path);
    }
}
