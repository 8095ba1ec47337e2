/*
 * Shows the message picked in the message list in the form's preview controls. The handler looks
 * up the selected header's index in either messageSource.MessageList or the field loadedMessages.
 * It fills the header text boxes and saves each attachment to the temp folder to build the
 * attachment list. It writes the body to a temp file as HTML or text. Contacts, appointments and
 * tasks get a summary of their item fields merged with that body into an HTML page in workFolder.
 * Every other message class shows the body file directly, and any exception that escapes ends in a
 * message box.
 */
#pragma warning disable
using System;
using System.Windows.Forms;
namespace AlbeZo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// NoInlining makes the JIT keep this handler as a separate method, so it is never folded
        /// into its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MessageListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedObject is null when the selection is cleared, for example between two
            // selections. The early return below leaves the previous preview in place in that
            // case.
            Object selectedObject = messageListView.SelectedObject;

            if (selectedObject == null)
            {
                return;
            }

            // The cast assumes every row object in messageListView is a clsMessageHeader. It sits
            // before the try block, so the catch at the end of the method does not cover it.
            clsMessageHeader header = (clsMessageHeader)selectedObject;

            if (header != null)
            {
                // These locals are declared outside the try so the whole block can share them. The
                // address strings start empty, so a message with no recipients of a type leaves
                // that text box blank.
                int index = 0;
                Aspose.Email.Mapi.MapiMessage message = null;

                string toAddresses = "";
                string ccAddresses = "";
                string bccAddresses = "";

                try
                {
                    // header.no is the position of the message in whichever list is active. It is
                    // not an ID, so it must stay in step with the order the list was filled in.
                    index = header.no;

                    // When messageSource has no MessageList, the form's own loadedMessages
                    // collection is used instead. Either way, an index outside the list throws and
                    // goes to the outer catch.
                    if (messageSource.MessageList == null)
                    {
                        message = loadedMessages[index];
                    }
                    else
                    {
                        message = messageSource.MessageList[index];
                    }

                    if (message != null)
                    {

                        // Recipient parsing has its own empty catch. A failure part way through
                        // keeps the addresses gathered so far, and the rest of the preview still
                        // loads.
                        try
                        {
                            foreach (Aspose.Email.Mapi.MapiRecipient r in message.Recipients)
                            {
                                // The three type checks are separate ifs, not else-ifs. Each
                                // recipient matches at most one MAPI type, though, so it lands in
                                // only one of the strings.
                                if ((r.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_TO))
                                {
                                    // Each entry is DisplayName, then the address in angle
                                    // brackets, then ", ". Two TO recipients "Ann" ann@x and "Bo"
                                    // bo@x give "Ann<ann@x>, Bo<bo@x>, ", so a trailing separator
                                    // is always left.
                                    toAddresses = toAddresses + r.DisplayName + "<" + r.EmailAddress + ">, ";
                                }

                                if ((r.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_CC))
                                {
                                    ccAddresses = ccAddresses + r.DisplayName + "<" + r.EmailAddress + ">, ";
                                }

                                if ((r.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC))
                                {
                                    bccAddresses = bccAddresses + r.DisplayName + "<" + r.EmailAddress + ">, ";
                                }

                            }
                        }
                        catch
                        {
                        }

                        // From, Subject and Date come from the list header object, not from the
                        // MAPI message. They show what the list row shows, while To and CC come
                        // from the loaded message.
                        fromTextBox.Text = header.From;
                        subjectTextBox.Text = header.Subject;
                        dateTextBox.Text = header.Date;
                        toTextBox.Text = toAddresses;
                        ccTextBox.Text = ccAddresses;

                        // The attachment list is cleared before each selection, so icons from the
                        // previous message never stay behind.
                        attachmentListView.Items.Clear();

                        if (message.Attachments.Count > 0)
                        {
                            foreach (Aspose.Email.Mapi.MapiAttachment attachment in message.Attachments)
                            {
                                // A failing attachment is skipped by the empty catch, and the loop
                                // goes on to the next one. The list then simply lacks that entry.
                                try
                                {
                                    // GetFileName drops any folder part of the attachment's stored
                                    // name, so the file always lands straight in the temp folder.
                                    // Two attachments with the same name write to the same path,
                                    // and the later one replaces the earlier.
                                    string attachmentFile = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(attachment.FileName);
                                    // The file is written before the icon is asked for, because
                                    // AddFileIcon is given the path of the saved file. The
                                    // returned value is used as the item's image index.
                                    WriteAttachmentFile(attachmentFile, attachment.BinaryData);
                                    attachmentListView.Items.Add(attachment.FileName, attachmentIcons.AddFileIcon(attachmentFile));
                                }
                                catch
                                {
                                }
                            }
                        }

                        // bodyFile starts as the bare temp folder path, and each branch below
                        // appends a fixed name. Every message therefore reuses the same temp.html
                        // or temp.txt, overwriting the previous message's body.
                        string bodyFile = System.IO.Path.GetTempPath();

                        // HTML bodies are written as they are, and plain-text bodies as a .txt
                        // file so the browser shows them as text.
                        if (message.BodyType == Aspose.Email.Mapi.BodyContentType.Html)
                        {
                            bodyFile = bodyFile + "temp.html";
                            System.IO.File.WriteAllText(bodyFile, message.BodyHtml);
                        }
                        else if (message.BodyType == Aspose.Email.Mapi.BodyContentType.PlainText)
                        {
                            bodyFile = bodyFile + "temp.txt";
                            System.IO.File.WriteAllText(bodyFile, message.Body);
                        }
                        else
                        {
                            // Any body type other than Html or PlainText falls through to this
                            // branch. BodyRtf is converted by ConvertRtfToHtml and saved as HTML,
                            // so the preview browser can always render it.
                            bodyFile = bodyFile + "temp.html";
                            System.IO.File.WriteAllText(bodyFile, ConvertRtfToHtml(message.BodyRtf));
                        }

                        // The message class is lowercased and searched for "contact", then
                        // "appointment", then "task". The first match wins, so a class string
                        // containing two of these words takes the earlier branch.
                        if (message.MessageClass.ToLower().Contains("contact"))
                        {
                            // details collects an HTML fragment with one "Label: value<br />" line
                            // per field. Each field is added only when String.IsNullOrEmpty is
                            // false, so empty fields leave no label behind.
                            string details = "";
                            // ToMapiMessageItem converts the message to its item form, and the
                            // cast assumes a contact class really yields a MapiContact. A failed
                            // cast throws to the outer catch after the text boxes are already
                            // filled.
                            Aspose.Email.Mapi.MapiContact contact = (Aspose.Email.Mapi.MapiContact)message.ToMapiMessageItem();

                            string displayName = contact.NameInfo.DisplayName;
                            if (!String.IsNullOrEmpty(displayName))
                            {
                                // With DisplayName "Ann", an empty company and Title "Lead",
                                // details ends up as "DisplayName: Ann<br />Title: Lead<br />".
                                // The fields in between are skipped because they are empty.
                                details = details + "DisplayName: " + displayName + "<br />";
                            }
                            // The professional fields are read from contact.ProfessionalInfo, in
                            // the fixed order in which they appear in the summary.
                            string companyName = contact.ProfessionalInfo.CompanyName;
                            if (!String.IsNullOrEmpty(companyName))
                            {
                                details = details + "Company: " + companyName + "<br />";
                            }
                            string departmentName = contact.ProfessionalInfo.DepartmentName;
                            if (!String.IsNullOrEmpty(departmentName))
                            {
                                details = details + "DepartmentName: " + departmentName + "<br />";
                            }
                            string managerName = contact.ProfessionalInfo.ManagerName;
                            if (!String.IsNullOrEmpty(managerName))
                            {
                                details = details + "ManagerName: " + managerName + "<br />";
                            }
                            string officeLocation = contact.ProfessionalInfo.OfficeLocation;
                            if (!String.IsNullOrEmpty(officeLocation))
                            {
                                details = details + "OfficeLocation: " + officeLocation + "<br />";
                            }
                            string profession = contact.ProfessionalInfo.Profession;
                            if (!String.IsNullOrEmpty(profession))
                            {
                                details = details + "Profession: " + profession + "<br />";
                            }
                            string title = contact.ProfessionalInfo.Title;
                            if (!String.IsNullOrEmpty(title))
                            {
                                details = details + "Title: " + title + "<br />";
                            }
                            string assistant = contact.ProfessionalInfo.Assistant;
                            if (!String.IsNullOrEmpty(assistant))
                            {
                                details = details + "Assistant: " + assistant + "<br />";
                            }
                            // The two home-page fields come from PersonalInfo, as does the spouse
                            // name after them.
                            string personalHomePage = contact.PersonalInfo.PersonalHomePage;
                            if (!String.IsNullOrEmpty(personalHomePage))
                            {
                                details = details + "PersonalHomePage: " + personalHomePage + "<br />";
                            }
                            string businessHomePage = contact.PersonalInfo.BusinessHomePage;
                            if (!String.IsNullOrEmpty(businessHomePage))
                            {
                                details = details + "BusinessHomePage: " + businessHomePage + "<br />";
                            }
                            string spouseName = contact.PersonalInfo.SpouseName;
                            if (!String.IsNullOrEmpty(spouseName))
                            {
                                details = details + "SpouseName: " + spouseName + "<br />";
                            }
                            // The home address is listed field by field: the full Address text
                            // first, then City, Country, CountryCode, PostalCode, PostOfficeBox,
                            // StateOrProvince and Street.
                            string homeAddress = contact.PhysicalAddresses.HomeAddress.Address;
                            if (!String.IsNullOrEmpty(homeAddress))
                            {
                                details = details + "Home Address: " + homeAddress + "<br />";
                            }
                            string homeCity = contact.PhysicalAddresses.HomeAddress.City;
                            if (!String.IsNullOrEmpty(homeCity))
                            {
                                details = details + "Home City: " + homeCity + "<br />";
                            }
                            string homeCountry = contact.PhysicalAddresses.HomeAddress.Country;
                            if (!String.IsNullOrEmpty(homeCountry))
                            {
                                details = details + "Home Country: " + homeCountry + "<br />";
                            }
                            string homeCountryCode = contact.PhysicalAddresses.HomeAddress.CountryCode;
                            if (!String.IsNullOrEmpty(homeCountryCode))
                            {
                                details = details + "Home CountryCode: " + homeCountryCode + "<br />";
                            }
                            string homePostalCode = contact.PhysicalAddresses.HomeAddress.PostalCode;
                            if (!String.IsNullOrEmpty(homePostalCode))
                            {
                                details = details + "Home PostalCode: " + homePostalCode + "<br />";
                            }
                            string homePostOfficeBox = contact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                            if (!String.IsNullOrEmpty(homePostOfficeBox))
                            {
                                details = details + "Home PostOfficeBox: " + homePostOfficeBox + "<br />";
                            }
                            string homeStateOrProvince = contact.PhysicalAddresses.HomeAddress.StateOrProvince;
                            if (!String.IsNullOrEmpty(homeStateOrProvince))
                            {
                                details = details + "Home StateOrProvince: " + homeStateOrProvince + "<br />";
                            }
                            string homeStreet = contact.PhysicalAddresses.HomeAddress.Street;
                            if (!String.IsNullOrEmpty(homeStreet))
                            {
                                details = details + "Home Street: " + homeStreet + "<br />";
                            }
                            // Work address fields follow the same order as the home address, read
                            // from WorkAddress.
                            string workAddress = contact.PhysicalAddresses.WorkAddress.Address;
                            if (!String.IsNullOrEmpty(workAddress))
                            {
                                details = details + "Work Address: " + workAddress + "<br />";
                            }
                            string workCity = contact.PhysicalAddresses.WorkAddress.City;
                            if (!String.IsNullOrEmpty(workCity))
                            {
                                details = details + "Work City: " + workCity + "<br />";
                            }
                            string workCountry = contact.PhysicalAddresses.WorkAddress.Country;
                            if (!String.IsNullOrEmpty(workCountry))
                            {
                                details = details + "Work Country: " + workCountry + "<br />";
                            }
                            string workCountryCode = contact.PhysicalAddresses.WorkAddress.CountryCode;
                            if (!String.IsNullOrEmpty(workCountryCode))
                            {
                                details = details + "Work CountryCode: " + workCountryCode + "<br />";
                            }
                            string workPostalCode = contact.PhysicalAddresses.WorkAddress.PostalCode;
                            if (!String.IsNullOrEmpty(workPostalCode))
                            {
                                details = details + "Work PostalCode: " + workPostalCode + "<br />";
                            }
                            string workPostOfficeBox = contact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                            if (!String.IsNullOrEmpty(workPostOfficeBox))
                            {
                                details = details + "Work PostOfficeBox: " + workPostOfficeBox + "<br />";
                            }
                            string workStateOrProvince = contact.PhysicalAddresses.WorkAddress.StateOrProvince;
                            if (!String.IsNullOrEmpty(workStateOrProvince))
                            {
                                details = details + "Work StateOrProvince: " + workStateOrProvince + "<br />";
                            }
                            string workStreet = contact.PhysicalAddresses.WorkAddress.Street;
                            if (!String.IsNullOrEmpty(workStreet))
                            {
                                details = details + "Work Street: " + workStreet + "<br />";
                            }
                            // Other address fields repeat the same order once more, read from
                            // OtherAddress.
                            string otherAddress = contact.PhysicalAddresses.OtherAddress.Address;
                            if (!String.IsNullOrEmpty(otherAddress))
                            {
                                details = details + "Other Address: " + otherAddress + "<br />";
                            }
                            string otherCity = contact.PhysicalAddresses.OtherAddress.City;
                            if (!String.IsNullOrEmpty(otherCity))
                            {
                                details = details + "Other City: " + otherCity + "<br />";
                            }
                            string otherCountry = contact.PhysicalAddresses.OtherAddress.Country;
                            if (!String.IsNullOrEmpty(otherCountry))
                            {
                                details = details + "Other Country: " + otherCountry + "<br />";
                            }
                            string otherCountryCode = contact.PhysicalAddresses.OtherAddress.CountryCode;
                            if (!String.IsNullOrEmpty(otherCountryCode))
                            {
                                details = details + "Other CountryCode: " + otherCountryCode + "<br />";
                            }
                            string otherPostalCode = contact.PhysicalAddresses.OtherAddress.PostalCode;
                            if (!String.IsNullOrEmpty(otherPostalCode))
                            {
                                details = details + "Other PostalCode: " + otherPostalCode + "<br />";
                            }
                            string otherPostOfficeBox = contact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                            if (!String.IsNullOrEmpty(otherPostOfficeBox))
                            {
                                details = details + "Other PostOfficeBox: " + otherPostOfficeBox + "<br />";
                            }
                            string otherStateOrProvince = contact.PhysicalAddresses.OtherAddress.StateOrProvince;
                            if (!String.IsNullOrEmpty(otherStateOrProvince))
                            {
                                details = details + "Other StateOrProvince: " + otherStateOrProvince + "<br />";
                            }
                            string otherStreet = contact.PhysicalAddresses.OtherAddress.Street;
                            if (!String.IsNullOrEmpty(otherStreet))
                            {
                                details = details + "Other Street: " + otherStreet + "<br />";
                            }
                            // Email1 to Email3 each add a DisplayName line and an Address line.
                            // Either can appear alone if the other is empty.
                            string email1DisplayName = contact.ElectronicAddresses.Email1.DisplayName;
                            if (!String.IsNullOrEmpty(email1DisplayName))
                            {
                                details = details + "Email1 DisplayName: " + email1DisplayName + "<br />";
                            }
                            string email1Address = contact.ElectronicAddresses.Email1.EmailAddress;
                            if (!String.IsNullOrEmpty(email1Address))
                            {
                                details = details + "Email1 Address: " + email1Address + "<br />";
                            }
                            string email2DisplayName = contact.ElectronicAddresses.Email2.DisplayName;
                            if (!String.IsNullOrEmpty(email2DisplayName))
                            {
                                details = details + "Email2 DisplayName: " + email2DisplayName + "<br />";
                            }
                            string email2Address = contact.ElectronicAddresses.Email2.EmailAddress;
                            if (!String.IsNullOrEmpty(email2Address))
                            {
                                details = details + "Email2 Address: " + email2Address + "<br />";
                            }
                            string email3DisplayName = contact.ElectronicAddresses.Email3.DisplayName;
                            if (!String.IsNullOrEmpty(email3DisplayName))
                            {
                                details = details + "Email3 DisplayName: " + email3DisplayName + "<br />";
                            }
                            string email3Address = contact.ElectronicAddresses.Email3.EmailAddress;
                            if (!String.IsNullOrEmpty(email3Address))
                            {
                                details = details + "Email3 Address: " + email3Address + "<br />";
                            }
                            // Telephone numbers come from contact.Telephones and are listed in the
                            // order the code reads them.
                            string assistantTelephoneNumber = contact.Telephones.AssistantTelephoneNumber;
                            if (!String.IsNullOrEmpty(assistantTelephoneNumber))
                            {
                                details = details + "AssistantTelephoneNumber: " + assistantTelephoneNumber + "<br />";
                            }
                            string business2TelephoneNumber = contact.Telephones.Business2TelephoneNumber;
                            if (!String.IsNullOrEmpty(business2TelephoneNumber))
                            {
                                details = details + "Business2TelephoneNumber: " + business2TelephoneNumber + "<br />";
                            }
                            string businessTelephoneNumber = contact.Telephones.BusinessTelephoneNumber;
                            if (!String.IsNullOrEmpty(businessTelephoneNumber))
                            {
                                details = details + "BusinessTelephoneNumber: " + businessTelephoneNumber + "<br />";
                            }
                            string callbackTelephoneNumber = contact.Telephones.CallbackTelephoneNumber;
                            if (!String.IsNullOrEmpty(callbackTelephoneNumber))
                            {
                                details = details + "CallbackTelephoneNumber: " + callbackTelephoneNumber + "<br />";
                            }
                            // The home and business fax numbers are read from ElectronicAddresses,
                            // not Telephones, and are placed between the callback and car numbers.
                            string homeFaxNumber = contact.ElectronicAddresses.HomeFax.FaxNumber;
                            if (!String.IsNullOrEmpty(homeFaxNumber))
                            {
                                details = details + "HomeFax: " + homeFaxNumber + "<br />";
                            }
                            string businessFaxNumber = contact.ElectronicAddresses.BusinessFax.FaxNumber;
                            if (!String.IsNullOrEmpty(businessFaxNumber))
                            {
                                details = details + "BusinessFax: " + businessFaxNumber + "<br />";
                            }
                            string carTelephoneNumber = contact.Telephones.CarTelephoneNumber;
                            if (!String.IsNullOrEmpty(carTelephoneNumber))
                            {
                                details = details + "CarTelephoneNumber: " + carTelephoneNumber + "<br />";
                            }
                            string companyMainTelephoneNumber = contact.Telephones.CompanyMainTelephoneNumber;
                            if (!String.IsNullOrEmpty(companyMainTelephoneNumber))
                            {
                                details = details + "CompanyMainTelephoneNumber: " + companyMainTelephoneNumber + "<br />";
                            }
                            string home2TelephoneNumber = contact.Telephones.Home2TelephoneNumber;
                            if (!String.IsNullOrEmpty(home2TelephoneNumber))
                            {
                                details = details + "Home2TelephoneNumber: " + home2TelephoneNumber + "<br />";
                            }
                            string homeTelephoneNumber = contact.Telephones.HomeTelephoneNumber;
                            if (!String.IsNullOrEmpty(homeTelephoneNumber))
                            {
                                details = details + "HomeTelephoneNumber: " + homeTelephoneNumber + "<br />";
                            }
                            string isdnNumber = contact.Telephones.IsdnNumber;
                            if (!String.IsNullOrEmpty(isdnNumber))
                            {
                                details = details + "IsdnNumber: " + isdnNumber + "<br />";
                            }
                            string mobileTelephoneNumber = contact.Telephones.MobileTelephoneNumber;
                            if (!String.IsNullOrEmpty(mobileTelephoneNumber))
                            {
                                details = details + "MobileTelephoneNumber: " + mobileTelephoneNumber + "<br />";
                            }
                            string otherTelephoneNumber = contact.Telephones.OtherTelephoneNumber;
                            if (!String.IsNullOrEmpty(otherTelephoneNumber))
                            {
                                details = details + "OtherTelephoneNumber: " + otherTelephoneNumber + "<br />";
                            }
                            string pagerTelephoneNumber = contact.Telephones.PagerTelephoneNumber;
                            if (!String.IsNullOrEmpty(pagerTelephoneNumber))
                            {
                                details = details + "PagerTelephoneNumber: " + pagerTelephoneNumber + "<br />";
                            }
                            string primaryTelephoneNumber = contact.Telephones.PrimaryTelephoneNumber;
                            if (!String.IsNullOrEmpty(primaryTelephoneNumber))
                            {
                                details = details + "PrimaryTelephoneNumber: " + primaryTelephoneNumber + "<br />";
                            }
                            string radioTelephoneNumber = contact.Telephones.RadioTelephoneNumber;
                            if (!String.IsNullOrEmpty(radioTelephoneNumber))
                            {
                                details = details + "RadioTelephoneNumber: " + radioTelephoneNumber + "<br />";
                            }
                            string telexNumber = contact.Telephones.TelexNumber;
                            if (!String.IsNullOrEmpty(telexNumber))
                            {
                                details = details + "TelexNumber: " + telexNumber + "<br />";
                            }
                            string ttyTddPhoneNumber = contact.Telephones.TtyTddPhoneNumber;
                            if (!String.IsNullOrEmpty(ttyTddPhoneNumber))
                            {
                                details = details + "TtyTddPhoneNumber: " + ttyTddPhoneNumber + "<br />";
                            }
                            // Initials and Nickname come from NameInfo, like DisplayName, but are
                            // added last. They therefore show after all the address and phone
                            // lines.
                            string initials = contact.NameInfo.Initials;
                            if (!String.IsNullOrEmpty(initials))
                            {
                                details = details + "Initials: " + initials + "<br />";
                            }
                            string nickname = contact.NameInfo.Nickname;
                            if (!String.IsNullOrEmpty(nickname))
                            {
                                details = details + "Nickname: " + nickname + "<br />";
                            }

                            // The summary is also saved alone as temp.html in workFolder. Any old
                            // copy is deleted first, and the writer is opened with append set to
                            // false and UTF-8 encoding.
                            string detailsFile = workFolder + "\\temp.html";

                            if (System.IO.File.Exists(detailsFile))
                            {
                                System.IO.File.Delete(detailsFile);
                            }
                            // The using block disposes the writer, so the explicit Close inside it
                            // only closes the file early. A write failure here is not caught
                            // locally and goes to the outer catch.
                            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(detailsFile, false, System.Text.Encoding.UTF8))
                            {
                                writer.Write(details);
                                writer.Close();
                            }

                            string previewFile = "";
                            // The preview page is a one-column table. The first row holds the
                            // summary, and the second row holds the raw contents of the body file
                            // written earlier.
                            string previewHtml = "<table width='100%' height='200' border='0'>";
                            previewHtml = previewHtml + "<tr><td><br />" + details + "</td></tr>";
                            // The body file is read back here, so the body must be written before
                            // this point. For a plain-text body the text is inserted into the HTML
                            // unchanged.
                            previewHtml = previewHtml + "<tr><td><br />" + System.IO.File.ReadAllText(bodyFile) + "</td></tr>";
                            previewHtml = previewHtml + "</table>";
                            try
                            {
                                // previewFile gets its path inside the try before any file work is
                                // done. If the delete or the write fails, the empty catch skips
                                // only the writing.
                                previewFile = workFolder + "\\final.html";
                                if (System.IO.File.Exists(previewFile))
                                {
                                    System.IO.File.Delete(previewFile);
                                }
                                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(previewFile, false, System.Text.Encoding.UTF8))
                                {
                                    writer.Write(previewHtml);
                                    writer.Close();
                                }
                            }
                            catch
                            {
                            }
                            if (previewFile != "")
                            {
                                // The browser is pointed at final.html only if the file exists. If
                                // the old file was deleted but the new write failed, the browser
                                // keeps showing whatever page it already had.
                                if (System.IO.File.Exists(previewFile))
                                {
                                    // new Uri on an absolute local path gives a file URI, which
                                    // the browser loads from disk.
                                    previewBrowser.Url = new Uri(previewFile);
                                }
                            }
                        }

                        else if (message.MessageClass.ToLower().Contains("appointment"))
                        {
                            string details = "";
                            // For appointments, the cast to MapiCalendar assumes the class check
                            // matched a calendar item. Start and end dates are turned into text
                            // with the default ToString format of the current culture.
                            Aspose.Email.Mapi.MapiCalendar appointment = (Aspose.Email.Mapi.MapiCalendar)message.ToMapiMessageItem();
                            string startDate = appointment.StartDate.ToString();
                            if (!String.IsNullOrEmpty(startDate))
                            {
                                details = details + "StartDate: " + startDate + "<br />";
                            }
                            string endDate = appointment.EndDate.ToString();
                            if (!String.IsNullOrEmpty(endDate))
                            {
                                details = details + "EndDate: " + endDate + "<br />";
                            }
                            // Location and Subject are null-checked before use. Both are added
                            // only when present and non-empty, and always after the two dates.
                            if (appointment.Location != null)
                            {
                                string location = appointment.Location;
                                if (!String.IsNullOrEmpty(location))
                                {
                                    details = details + "Location: " + location + "<br />";
                                }
                            }
                            if (appointment.Subject != null)
                            {
                                string subject = appointment.Subject;
                                if (!String.IsNullOrEmpty(subject))
                                {
                                    details = details + "Subject: " + subject + "<br />";
                                }
                            }

                            // The file steps are the same as in the contact branch: the summary
                            // goes to workFolder temp.html, and the combined page goes to
                            // workFolder final.html. They overwrite the files from any earlier
                            // selection.
                            string detailsFile = workFolder + "\\temp.html";

                            if (System.IO.File.Exists(detailsFile))
                            {
                                System.IO.File.Delete(detailsFile);
                            }
                            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(detailsFile, false, System.Text.Encoding.UTF8))
                            {
                                writer.Write(details);
                                writer.Close();
                            }

                            string previewFile = "";
                            // The preview table again puts the appointment summary above the saved
                            // body contents.
                            string previewHtml = "<table width='100%' height='200' border='0'>";
                            previewHtml = previewHtml + "<tr><td><br />" + details + "</td></tr>";
                            previewHtml = previewHtml + "<tr><td><br />" + System.IO.File.ReadAllText(bodyFile) + "</td></tr>";
                            previewHtml = previewHtml + "</table>";
                            try
                            {
                                previewFile = workFolder + "\\final.html";
                                if (System.IO.File.Exists(previewFile))
                                {
                                    System.IO.File.Delete(previewFile);
                                }
                                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(previewFile, false, System.Text.Encoding.UTF8))
                                {
                                    writer.Write(previewHtml);
                                    writer.Close();
                                }
                            }
                            catch
                            {
                            }
                            // The browser loads final.html only when a path was set and the file
                            // exists on disk.
                            if (previewFile != "")
                            {
                                if (System.IO.File.Exists(previewFile))
                                {
                                    previewBrowser.Url = new Uri(previewFile);
                                }
                            }
                        }
                        else if (message.MessageClass.ToLower().Contains("task"))
                        {
                            string details = "";
                            // For tasks, the summary lists StartDate, then DueDate, using the same
                            // default ToString formatting as appointments, and then the subject if
                            // present.
                            Aspose.Email.Mapi.MapiTask task = (Aspose.Email.Mapi.MapiTask)message.ToMapiMessageItem();
                            string startDate = task.StartDate.ToString();
                            if (!String.IsNullOrEmpty(startDate))
                            {
                                details = details + "StartDate: " + startDate + "<br />";
                            }
                            string dueDate = task.DueDate.ToString();
                            if (!String.IsNullOrEmpty(dueDate))
                            {
                                details = details + "DueDate: " + dueDate + "<br />";
                            }
                            if (task.Subject != null)
                            {
                                string subject = task.Subject;
                                if (!String.IsNullOrEmpty(subject))
                                {
                                    details = details + "Subject: " + subject + "<br />";
                                }
                            }

                            // The same temp.html and final.html names are reused, so only the most
                            // recently selected item's files stay in workFolder.
                            string detailsFile = workFolder + "\\temp.html";

                            if (System.IO.File.Exists(detailsFile))
                            {
                                System.IO.File.Delete(detailsFile);
                            }
                            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(detailsFile, false, System.Text.Encoding.UTF8))
                            {
                                writer.Write(details);
                                writer.Close();
                            }

                            string previewFile = "";
                            // The task summary and the body are combined into the same two-row
                            // table layout used by the other item types.
                            string previewHtml = "<table width='100%' height='200' border='0'>";
                            previewHtml = previewHtml + "<tr><td><br />" + details + "</td></tr>";
                            previewHtml = previewHtml + "<tr><td><br />" + System.IO.File.ReadAllText(bodyFile) + "</td></tr>";
                            previewHtml = previewHtml + "</table>";
                            try
                            {
                                previewFile = workFolder + "\\final.html";
                                if (System.IO.File.Exists(previewFile))
                                {
                                    System.IO.File.Delete(previewFile);
                                }
                                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(previewFile, false, System.Text.Encoding.UTF8))
                                {
                                    writer.Write(previewHtml);
                                    writer.Close();
                                }
                            }
                            catch
                            {
                            }
                            // The same existence check guards navigation here: the browser changes
                            // page only when final.html is on disk.
                            if (previewFile != "")
                            {
                                if (System.IO.File.Exists(previewFile))
                                {
                                    previewBrowser.Url = new Uri(previewFile);
                                }
                            }
                        }


                        else
                        {
                            // Every other message class skips the summary. The browser opens the
                            // temp body file directly, whether it is temp.html or temp.txt.
                            if (bodyFile != "")
                            {
                                if (System.IO.File.Exists(bodyFile))
                                {
                                    previewBrowser.Url = new Uri(bodyFile);
                                }
                            }
                        }


                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the index lookup, the casts or unguarded file writes end
                    // here. Only ex.Message is shown, under product.pd_title as the caption, and
                    // controls already filled keep their new values.
                    MessageBox.Show(ex.Message, product.pd_title);
                }
            }
        }
    }
}
#pragma warning restore
