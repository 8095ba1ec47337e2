#pragma warning disable
using System;
using System.Windows.Forms;
using BrightIdeasSoftware;
namespace AlbeZo
{
    public partial class Form1 : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MessageListView_SelectedIndexChanged(object gg, EventArgs e)
        {
            Object ff = ((ObjectListView)messageListView).SelectedObject;
            string cc = "";

            if (ff == null)
            {
                return;
            }

            clsMessageHeader gg1 = (clsMessageHeader)ff;

            if (gg1 != null)
            {
                cc = gg1.no.ToString();
                int hh = 0;
                Aspose.Email.Mapi.MapiMessage d = null;

                string y0 = "";
                string y1 = "";
                string y2 = "";

                try
                {
                    hh = int.Parse(cc);
                    d = null;

                    if (messageSource.MessageList == null)
                    {
                        d = loadedMessages[hh];
                    }
                    else
                    {
                        d = messageSource.MessageList[hh];
                    }

                    if (d != null)
                    {

                        y0 = "";
                        y1 = "";
                        y2 = "";

                        try
                        {
                            foreach (Aspose.Email.Mapi.MapiRecipient r in d.Recipients)
                            {
                                if ((r.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_TO))
                                {
                                    y0 = y0 + r.DisplayName + "<" + r.EmailAddress + ">, ";
                                }

                                if ((r.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_CC))
                                {
                                    y1 = y1 + r.DisplayName + "<" + r.EmailAddress + ">, ";
                                }

                                if ((r.RecipientType == Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC))
                                {
                                    y2 = y2 + r.DisplayName + "<" + r.EmailAddress + ">, ";
                                }

                            }
                        }
                        catch
                        {
                        }

                        fromTextBox.Text = gg1.From;
                        subjectTextBox.Text = gg1.Subject;
                        dateTextBox.Text = gg1.Date;
                        toTextBox.Text = y0;
                        ccTextBox.Text = y1;

                        attachmentListView.Items.Clear();

                        if (d.Attachments.Count > 0)
                        {
                            foreach (Aspose.Email.Mapi.MapiAttachment at1 in d.Attachments)
                            {
                                try
                                {
                                    string n1 = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(at1.FileName);
                                    WriteAttachmentFile(n1, at1.BinaryData);
                                    attachmentListView.Items.Add(at1.FileName, attachmentIcons.AddFileIcon(n1));
                                }
                                catch
                                {
                                }
                            }
                        }

                        string h3 = System.IO.Path.GetTempPath();

                        if (d.BodyType == Aspose.Email.Mapi.BodyContentType.Html)
                        {
                            h3 = h3 + "temp.html";
                            System.IO.File.WriteAllText(h3, d.BodyHtml);
                        }
                        else if (d.BodyType == Aspose.Email.Mapi.BodyContentType.PlainText)
                        {
                            h3 = h3 + "temp.txt";
                            System.IO.File.WriteAllText(h3, d.Body);
                        }
                        else
                        {
                            h3 = h3 + "temp.html";
                            System.IO.File.WriteAllText(h3, ConvertRtfToHtml(d.BodyRtf));
                        }

                        if (d.MessageClass.ToLower().Contains("contact"))
                        {
                            string q3 = "";
                            Aspose.Email.Mapi.MapiContact k = new Aspose.Email.Mapi.MapiContact();
                            k = (Aspose.Email.Mapi.MapiContact)d.ToMapiMessageItem();

                            string z3 = k.NameInfo.DisplayName;
                            if (!String.IsNullOrEmpty(z3))
                            {
                                q3 = q3 + "DisplayName: " + z3 + "<br />";
                            }
                            string z4 = k.ProfessionalInfo.CompanyName;
                            if (!String.IsNullOrEmpty(z4))
                            {
                                q3 = q3 + "Company: " + z4 + "<br />";
                            }
                            string z5 = k.ProfessionalInfo.DepartmentName;
                            if (!String.IsNullOrEmpty(z5))
                            {
                                q3 = q3 + "DepartmentName: " + z5 + "<br />";
                            }
                            string z6 = k.ProfessionalInfo.ManagerName;
                            if (!String.IsNullOrEmpty(z6))
                            {
                                q3 = q3 + "ManagerName: " + z6 + "<br />";
                            }
                            string z7 = k.ProfessionalInfo.OfficeLocation;
                            if (!String.IsNullOrEmpty(z7))
                            {
                                q3 = q3 + "OfficeLocation: " + z7 + "<br />";
                            }
                            string z8 = k.ProfessionalInfo.Profession;
                            if (!String.IsNullOrEmpty(z8))
                            {
                                q3 = q3 + "Profession: " + z8 + "<br />";
                            }
                            string z9 = k.ProfessionalInfo.Title;
                            if (!String.IsNullOrEmpty(z9))
                            {
                                q3 = q3 + "Title: " + z9 + "<br />";
                            }
                            string z10 = k.ProfessionalInfo.Assistant;
                            if (!String.IsNullOrEmpty(z10))
                            {
                                q3 = q3 + "Assistant: " + z10 + "<br />";
                            }
                            string z11 = k.PersonalInfo.PersonalHomePage;
                            if (!String.IsNullOrEmpty(z11))
                            {
                                q3 = q3 + "PersonalHomePage: " + z11 + "<br />";
                            }
                            string z12 = k.PersonalInfo.BusinessHomePage;
                            if (!String.IsNullOrEmpty(z12))
                            {
                                q3 = q3 + "BusinessHomePage: " + z12 + "<br />";
                            }
                            string z13 = k.PersonalInfo.SpouseName;
                            if (!String.IsNullOrEmpty(z13))
                            {
                                q3 = q3 + "SpouseName: " + z13 + "<br />";
                            }
                            string z14 = k.PhysicalAddresses.HomeAddress.Address;
                            if (!String.IsNullOrEmpty(z14))
                            {
                                q3 = q3 + "Home Address: " + z14 + "<br />";
                            }
                            string z15 = k.PhysicalAddresses.HomeAddress.City;
                            if (!String.IsNullOrEmpty(z15))
                            {
                                q3 = q3 + "Home City: " + z15 + "<br />";
                            }
                            string z16 = k.PhysicalAddresses.HomeAddress.Country;
                            if (!String.IsNullOrEmpty(z16))
                            {
                                q3 = q3 + "Home Country: " + z16 + "<br />";
                            }
                            string z17 = k.PhysicalAddresses.HomeAddress.CountryCode;
                            if (!String.IsNullOrEmpty(z17))
                            {
                                q3 = q3 + "Home CountryCode: " + z17 + "<br />";
                            }
                            string z18 = k.PhysicalAddresses.HomeAddress.PostalCode;
                            if (!String.IsNullOrEmpty(z18))
                            {
                                q3 = q3 + "Home PostalCode: " + z18 + "<br />";
                            }
                            string z19 = k.PhysicalAddresses.HomeAddress.PostOfficeBox;
                            if (!String.IsNullOrEmpty(z19))
                            {
                                q3 = q3 + "Home PostOfficeBox: " + z19 + "<br />";
                            }
                            string z20 = k.PhysicalAddresses.HomeAddress.StateOrProvince;
                            if (!String.IsNullOrEmpty(z20))
                            {
                                q3 = q3 + "Home StateOrProvince: " + z20 + "<br />";
                            }
                            string z21 = k.PhysicalAddresses.HomeAddress.Street;
                            if (!String.IsNullOrEmpty(z21))
                            {
                                q3 = q3 + "Home Street: " + z21 + "<br />";
                            }
                            string z22 = k.PhysicalAddresses.WorkAddress.Address;
                            if (!String.IsNullOrEmpty(z22))
                            {
                                q3 = q3 + "Work Address: " + z22 + "<br />";
                            }
                            string z23 = k.PhysicalAddresses.WorkAddress.City;
                            if (!String.IsNullOrEmpty(z23))
                            {
                                q3 = q3 + "Work City: " + z23 + "<br />";
                            }
                            string z24 = k.PhysicalAddresses.WorkAddress.Country;
                            if (!String.IsNullOrEmpty(z24))
                            {
                                q3 = q3 + "Work Country: " + z24 + "<br />";
                            }
                            string z25 = k.PhysicalAddresses.WorkAddress.CountryCode;
                            if (!String.IsNullOrEmpty(z25))
                            {
                                q3 = q3 + "Work CountryCode: " + z25 + "<br />";
                            }
                            string z26 = k.PhysicalAddresses.WorkAddress.PostalCode;
                            if (!String.IsNullOrEmpty(z26))
                            {
                                q3 = q3 + "Work PostalCode: " + z26 + "<br />";
                            }
                            string z27 = k.PhysicalAddresses.WorkAddress.PostOfficeBox;
                            if (!String.IsNullOrEmpty(z27))
                            {
                                q3 = q3 + "Work PostOfficeBox: " + z27 + "<br />";
                            }
                            string z28 = k.PhysicalAddresses.WorkAddress.StateOrProvince;
                            if (!String.IsNullOrEmpty(z28))
                            {
                                q3 = q3 + "Work StateOrProvince: " + z28 + "<br />";
                            }
                            string z29 = k.PhysicalAddresses.WorkAddress.Street;
                            if (!String.IsNullOrEmpty(z29))
                            {
                                q3 = q3 + "Work Street: " + z29 + "<br />";
                            }
                            string z30 = k.PhysicalAddresses.OtherAddress.Address;
                            if (!String.IsNullOrEmpty(z30))
                            {
                                q3 = q3 + "Other Address: " + z30 + "<br />";
                            }
                            string z31 = k.PhysicalAddresses.OtherAddress.City;
                            if (!String.IsNullOrEmpty(z31))
                            {
                                q3 = q3 + "Other City: " + z31 + "<br />";
                            }
                            string z32 = k.PhysicalAddresses.OtherAddress.Country;
                            if (!String.IsNullOrEmpty(z32))
                            {
                                q3 = q3 + "Other Country: " + z32 + "<br />";
                            }
                            string z33 = k.PhysicalAddresses.OtherAddress.CountryCode;
                            if (!String.IsNullOrEmpty(z33))
                            {
                                q3 = q3 + "Other CountryCode: " + z33 + "<br />";
                            }
                            string z34 = k.PhysicalAddresses.OtherAddress.PostalCode;
                            if (!String.IsNullOrEmpty(z34))
                            {
                                q3 = q3 + "Other PostalCode: " + z34 + "<br />";
                            }
                            string z35 = k.PhysicalAddresses.OtherAddress.PostOfficeBox;
                            if (!String.IsNullOrEmpty(z35))
                            {
                                q3 = q3 + "Other PostOfficeBox: " + z35 + "<br />";
                            }
                            string z36 = k.PhysicalAddresses.OtherAddress.StateOrProvince;
                            if (!String.IsNullOrEmpty(z36))
                            {
                                q3 = q3 + "Other StateOrProvince: " + z36 + "<br />";
                            }
                            string z37 = k.PhysicalAddresses.OtherAddress.Street;
                            if (!String.IsNullOrEmpty(z37))
                            {
                                q3 = q3 + "Other Street: " + z37 + "<br />";
                            }
                            string z38 = k.ElectronicAddresses.Email1.DisplayName;
                            if (!String.IsNullOrEmpty(z38))
                            {
                                q3 = q3 + "Email1 DisplayName: " + z38 + "<br />";
                            }
                            string z39 = k.ElectronicAddresses.Email1.EmailAddress;
                            if (!String.IsNullOrEmpty(z39))
                            {
                                q3 = q3 + "Email1 Address: " + z39 + "<br />";
                            }
                            string z40 = k.ElectronicAddresses.Email2.DisplayName;
                            if (!String.IsNullOrEmpty(z40))
                            {
                                q3 = q3 + "Email2 DisplayName: " + z40 + "<br />";
                            }
                            string z41 = k.ElectronicAddresses.Email2.EmailAddress;
                            if (!String.IsNullOrEmpty(z41))
                            {
                                q3 = q3 + "Email2 Address: " + z41 + "<br />";
                            }
                            string z42 = k.ElectronicAddresses.Email3.DisplayName;
                            if (!String.IsNullOrEmpty(z42))
                            {
                                q3 = q3 + "Email3 DisplayName: " + z42 + "<br />";
                            }
                            string z43 = k.ElectronicAddresses.Email3.EmailAddress;
                            if (!String.IsNullOrEmpty(z43))
                            {
                                q3 = q3 + "Email3 Address: " + z43 + "<br />";
                            }
                            string z44 = k.Telephones.AssistantTelephoneNumber;
                            if (!String.IsNullOrEmpty(z44))
                            {
                                q3 = q3 + "AssistantTelephoneNumber: " + z44 + "<br />";
                            }
                            string z45 = k.Telephones.Business2TelephoneNumber;
                            if (!String.IsNullOrEmpty(z45))
                            {
                                q3 = q3 + "Business2TelephoneNumber: " + z45 + "<br />";
                            }
                            string z46 = k.Telephones.BusinessTelephoneNumber;
                            if (!String.IsNullOrEmpty(z46))
                            {
                                q3 = q3 + "BusinessTelephoneNumber: " + z46 + "<br />";
                            }
                            string z47 = k.Telephones.CallbackTelephoneNumber;
                            if (!String.IsNullOrEmpty(z47))
                            {
                                q3 = q3 + "CallbackTelephoneNumber: " + z47 + "<br />";
                            }
                            string z48 = k.ElectronicAddresses.HomeFax.FaxNumber;
                            if (!String.IsNullOrEmpty(z48))
                            {
                                q3 = q3 + "HomeFax: " + z48 + "<br />";
                            }
                            string z49 = k.ElectronicAddresses.BusinessFax.FaxNumber;
                            if (!String.IsNullOrEmpty(z49))
                            {
                                q3 = q3 + "BusinessFax: " + z49 + "<br />";
                            }
                            string z50 = k.Telephones.CarTelephoneNumber;
                            if (!String.IsNullOrEmpty(z50))
                            {
                                q3 = q3 + "CarTelephoneNumber: " + z50 + "<br />";
                            }
                            string z51 = k.Telephones.CompanyMainTelephoneNumber;
                            if (!String.IsNullOrEmpty(z51))
                            {
                                q3 = q3 + "CompanyMainTelephoneNumber: " + z51 + "<br />";
                            }
                            string z52 = k.Telephones.Home2TelephoneNumber;
                            if (!String.IsNullOrEmpty(z52))
                            {
                                q3 = q3 + "Home2TelephoneNumber: " + z52 + "<br />";
                            }
                            string z53 = k.Telephones.HomeTelephoneNumber;
                            if (!String.IsNullOrEmpty(z53))
                            {
                                q3 = q3 + "HomeTelephoneNumber: " + z53 + "<br />";
                            }
                            string z54 = k.Telephones.IsdnNumber;
                            if (!String.IsNullOrEmpty(z54))
                            {
                                q3 = q3 + "IsdnNumber: " + z54 + "<br />";
                            }
                            string z55 = k.Telephones.MobileTelephoneNumber;
                            if (!String.IsNullOrEmpty(z55))
                            {
                                q3 = q3 + "MobileTelephoneNumber: " + z55 + "<br />";
                            }
                            string z56 = k.Telephones.OtherTelephoneNumber;
                            if (!String.IsNullOrEmpty(z56))
                            {
                                q3 = q3 + "OtherTelephoneNumber: " + z56 + "<br />";
                            }
                            string z57 = k.Telephones.PagerTelephoneNumber;
                            if (!String.IsNullOrEmpty(z57))
                            {
                                q3 = q3 + "PagerTelephoneNumber: " + z57 + "<br />";
                            }
                            string z58 = k.Telephones.PrimaryTelephoneNumber;
                            if (!String.IsNullOrEmpty(z58))
                            {
                                q3 = q3 + "PrimaryTelephoneNumber: " + z58 + "<br />";
                            }
                            string z59 = k.Telephones.RadioTelephoneNumber;
                            if (!String.IsNullOrEmpty(z59))
                            {
                                q3 = q3 + "RadioTelephoneNumber: " + z59 + "<br />";
                            }
                            string z60 = k.Telephones.TelexNumber;
                            if (!String.IsNullOrEmpty(z60))
                            {
                                q3 = q3 + "TelexNumber: " + z60 + "<br />";
                            }
                            string z61 = k.Telephones.TtyTddPhoneNumber;
                            if (!String.IsNullOrEmpty(z61))
                            {
                                q3 = q3 + "TtyTddPhoneNumber: " + z61 + "<br />";
                            }
                            string z62 = k.NameInfo.Initials;
                            if (!String.IsNullOrEmpty(z62))
                            {
                                q3 = q3 + "Initials: " + z62 + "<br />";
                            }
                            string z63 = k.NameInfo.Nickname;
                            if (!String.IsNullOrEmpty(z63))
                            {
                                q3 = q3 + "Nickname: " + z63 + "<br />";
                            }

                            string u1 = workFolder + "\\temp.html";

                            if (System.IO.File.Exists(u1))
                            {
                                System.IO.File.Delete(u1);
                            }
                            using (System.IO.StreamWriter t1 = new System.IO.StreamWriter(u1, false, System.Text.Encoding.UTF8))
                            {
                                t1.Write(q3);
                                t1.Close();
                            }

                            string u2 = "";
                            string s1 = "<table width='100%' height='200' border='0'>";
                            s1 = s1 + "<tr><td><br />" + q3 + "</td></tr>";
                            s1 = s1 + "<tr><td><br />" + System.IO.File.ReadAllText(h3) + "</td></tr>";
                            s1 = s1 + "</table>";
                            try
                            {
                                u2 = workFolder + "\\final.html";
                                if (System.IO.File.Exists(u2))
                                {
                                    System.IO.File.Delete(u2);
                                }
                                using (System.IO.StreamWriter t1 = new System.IO.StreamWriter(u2, false, System.Text.Encoding.UTF8))
                                {
                                    t1.Write(s1);
                                    t1.Close();
                                }
                            }
                            catch
                            {
                            }
                            if (u2 != "")
                            {
                                if (System.IO.File.Exists(u2))
                                {
                                    previewBrowser.Url = new Uri(u2);
                                }
                            }
                        }

                        else if (d.MessageClass.ToLower().Contains("appointment"))
                        {
                            string u1 = "";
                            Aspose.Email.Mapi.MapiCalendar et = new Aspose.Email.Mapi.MapiCalendar();
                            et = (Aspose.Email.Mapi.MapiCalendar)d.ToMapiMessageItem();
                            string u2 = et.StartDate.ToString();
                            if (!String.IsNullOrEmpty(u2))
                            {
                                u1 = u1 + "StartDate: " + u2 + "<br />";
                            }
                            string u3 = et.EndDate.ToString();
                            if (!String.IsNullOrEmpty(u3))
                            {
                                u1 = u1 + "EndDate: " + u3 + "<br />";
                            }
                            if (et.Location != null)
                            {
                                string u4 = et.Location;
                                if (!String.IsNullOrEmpty(u4))
                                {
                                    u1 = u1 + "Location: " + u4 + "<br />";
                                }
                            }
                            if (et.Subject != null)
                            {
                                string u5 = et.Subject;
                                if (!String.IsNullOrEmpty(u5))
                                {
                                    u1 = u1 + "Subject: " + u5 + "<br />";
                                }
                            }

                            string u6 = workFolder + "\\temp.html";

                            if (System.IO.File.Exists(u6))
                            {
                                System.IO.File.Delete(u6);
                            }
                            using (System.IO.StreamWriter t1 = new System.IO.StreamWriter(u6, false, System.Text.Encoding.UTF8))
                            {
                                t1.Write(u1);
                                t1.Close();
                            }

                            string u7 = "";
                            string s1 = "<table width='100%' height='200' border='0'>";
                            s1 = s1 + "<tr><td><br />" + u1 + "</td></tr>";
                            s1 = s1 + "<tr><td><br />" + System.IO.File.ReadAllText(h3) + "</td></tr>";
                            s1 = s1 + "</table>";
                            try
                            {
                                u7 = workFolder + "\\final.html";
                                if (System.IO.File.Exists(u7))
                                {
                                    System.IO.File.Delete(u7);
                                }
                                using (System.IO.StreamWriter t1 = new System.IO.StreamWriter(u7, false, System.Text.Encoding.UTF8))
                                {
                                    t1.Write(s1);
                                    t1.Close();
                                }
                            }
                            catch
                            {
                            }
                            if (u7 != "")
                            {
                                if (System.IO.File.Exists(u7))
                                {
                                    previewBrowser.Url = new Uri(u7);
                                }
                            }
                        }
                        else if (d.MessageClass.ToLower().Contains("task"))
                        {
                            string u8 = "";
                            Aspose.Email.Mapi.MapiTask m7 = new Aspose.Email.Mapi.MapiTask();
                            m7 = (Aspose.Email.Mapi.MapiTask)d.ToMapiMessageItem();
                            string u9 = m7.StartDate.ToString();
                            if (!String.IsNullOrEmpty(u9))
                            {
                                u8 = u8 + "StartDate: " + u9 + "<br />";
                            }
                            string v0 = m7.DueDate.ToString();
                            if (!String.IsNullOrEmpty(v0))
                            {
                                u8 = u8 + "DueDate: " + v0 + "<br />";
                            }
                            if (m7.Subject != null)
                            {
                                string v1 = m7.Subject;
                                if (!String.IsNullOrEmpty(v1))
                                {
                                    u8 = u8 + "Subject: " + v1 + "<br />";
                                }
                            }

                            string v2 = workFolder + "\\temp.html";

                            if (System.IO.File.Exists(v2))
                            {
                                System.IO.File.Delete(v2);
                            }
                            using (System.IO.StreamWriter t1 = new System.IO.StreamWriter(v2, false, System.Text.Encoding.UTF8))
                            {
                                t1.Write(u8);
                                t1.Close();
                            }

                            string v3 = "";
                            string s1 = "<table width='100%' height='200' border='0'>";
                            s1 = s1 + "<tr><td><br />" + u8 + "</td></tr>";
                            s1 = s1 + "<tr><td><br />" + System.IO.File.ReadAllText(h3) + "</td></tr>";
                            s1 = s1 + "</table>";
                            try
                            {
                                v3 = workFolder + "\\final.html";
                                if (System.IO.File.Exists(v3))
                                {
                                    System.IO.File.Delete(v3);
                                }
                                using (System.IO.StreamWriter t1 = new System.IO.StreamWriter(v3, false, System.Text.Encoding.UTF8))
                                {
                                    t1.Write(s1);
                                    t1.Close();
                                }
                            }
                            catch
                            {
                            }
                            if (v3 != "")
                            {
                                if (System.IO.File.Exists(v3))
                                {
                                    previewBrowser.Url = new Uri(v3);
                                }
                            }
                        }


                        else
                        {
                            if (h3 != "")
                            {
                                if (System.IO.File.Exists(h3))
                                {
                                    previewBrowser.Url = new Uri(h3);
                                }
                            }
                        }


                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, product.pd_title);
                }
            }
        }
    }
}
#pragma warning restore
