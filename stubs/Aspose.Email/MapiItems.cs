// Stand-in for Aspose.Email's contact, appointment and task views of a message (a paid library,
// not served), filled from the MAPI properties that PstReader.cs reads through libpff: tagged
// ones by property id, named ones (ids 0x8000 and up) by their long id in MS-OXPROPS.
using System;
using System.Collections.Generic;
using Aspose.Email.Storage.Pst;

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem { }

    public partial class MapiMessage : IMapiMessageItem
    {
        static bool Is(string c, string prefix) => c.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);

        // A contact, appointment or task by the message class; any other item is the message itself.
        public IMapiMessageItem ToMapiMessageItem()
        {
            var p = Properties;
            string c = MessageClass ?? "";
            DateTime D(params uint[] ids)
            {
                foreach (uint id in ids)
                    if (PersonalStorage.Date(p, id) is DateTime t) return t;
                return default;
            }
            if (Is(c, "IPM.Contact"))
            {
                var k = new MapiContact();
                foreach (var m in MapiContact.Map)
                    if (PersonalStorage.Str(p, m.Key) is string v) m.Value(k, v);
                return k;
            }
            if (Is(c, "IPM.Appointment") || Is(c, "IPM.Schedule."))
                return new MapiCalendar { Subject = Subject, Location = PersonalStorage.Str(p, 0x8208), StartDate = D(0x60, 0x820D), EndDate = D(0x61, 0x820E) };
            if (Is(c, "IPM.Task"))
                return new MapiTask { Subject = Subject, StartDate = D(0x60, 0x8104), DueDate = D(0x61, 0x8105) };
            // Notes, journal entries and distribution lists come back here as the message itself,
            // while Aspose.Email turns them into their own item types.
            return this;
        }
    }

    public class MapiContactNamePropertySet { public string DisplayName, Initials, Nickname; }

    public class MapiContactProfessionalPropertySet { public string CompanyName, DepartmentName, ManagerName, OfficeLocation, Profession, Title, Assistant; }

    public class MapiContactPersonalInfoPropertySet { public string PersonalHomePage, BusinessHomePage, SpouseName; }

    public class MapiContactPhysicalAddress { public string Address, City, Country, CountryCode, PostalCode, PostOfficeBox, StateOrProvince, Street; }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddress HomeAddress = new MapiContactPhysicalAddress(), WorkAddress = new MapiContactPhysicalAddress(), OtherAddress = new MapiContactPhysicalAddress();
    }

    public class MapiContactElectronicAddress { public string DisplayName, EmailAddress, FaxNumber; }

    public class MapiContactElectronicAddressPropertySet
    {
        public MapiContactElectronicAddress Email1 = new MapiContactElectronicAddress(), Email2 = new MapiContactElectronicAddress(),
            Email3 = new MapiContactElectronicAddress(), HomeFax = new MapiContactElectronicAddress(), BusinessFax = new MapiContactElectronicAddress();
    }

    public class MapiContactTelephonePropertySet
    {
        public string AssistantTelephoneNumber, Business2TelephoneNumber, BusinessTelephoneNumber, CallbackTelephoneNumber, CarTelephoneNumber,
            CompanyMainTelephoneNumber, Home2TelephoneNumber, HomeTelephoneNumber, IsdnNumber, MobileTelephoneNumber, OtherTelephoneNumber,
            PagerTelephoneNumber, PrimaryTelephoneNumber, RadioTelephoneNumber, TelexNumber, TtyTddPhoneNumber;
    }

    public partial class MapiContact : IMapiMessageItem
    {
        /// <summary>
        /// Aspose.Email's MapiContact also holds events such as a birthday, and a photo; this stub
        /// has neither and fills only the string properties listed in Map.
        /// </summary>
        public MapiContactNamePropertySet NameInfo { get; } = new MapiContactNamePropertySet();
        public MapiContactProfessionalPropertySet ProfessionalInfo { get; } = new MapiContactProfessionalPropertySet();
        public MapiContactPersonalInfoPropertySet PersonalInfo { get; } = new MapiContactPersonalInfoPropertySet();
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; } = new MapiContactPhysicalAddressPropertySet();
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; } = new MapiContactElectronicAddressPropertySet();
        public MapiContactTelephonePropertySet Telephones { get; } = new MapiContactTelephonePropertySet();

        // String property id (MS-OXPROPS) -> the member it fills.
        internal static readonly Dictionary<uint, Action<MapiContact, string>> Map = new Dictionary<uint, Action<MapiContact, string>>
        {
            { 0x3001, (c, v) => c.NameInfo.DisplayName = v },
            { 0x3A0A, (c, v) => c.NameInfo.Initials = v },
            { 0x3A4F, (c, v) => c.NameInfo.Nickname = v },
            { 0x3A16, (c, v) => c.ProfessionalInfo.CompanyName = v },
            { 0x3A18, (c, v) => c.ProfessionalInfo.DepartmentName = v },
            { 0x3A4E, (c, v) => c.ProfessionalInfo.ManagerName = v },
            { 0x3A19, (c, v) => c.ProfessionalInfo.OfficeLocation = v },
            { 0x3A46, (c, v) => c.ProfessionalInfo.Profession = v },
            { 0x3A17, (c, v) => c.ProfessionalInfo.Title = v },
            { 0x3A30, (c, v) => c.ProfessionalInfo.Assistant = v },
            { 0x3A50, (c, v) => c.PersonalInfo.PersonalHomePage = v },
            { 0x3A51, (c, v) => c.PersonalInfo.BusinessHomePage = v },
            { 0x3A48, (c, v) => c.PersonalInfo.SpouseName = v },
            { 0x801A, (c, v) => c.PhysicalAddresses.HomeAddress.Address = v },
            { 0x3A59, (c, v) => c.PhysicalAddresses.HomeAddress.City = v },
            { 0x3A5A, (c, v) => c.PhysicalAddresses.HomeAddress.Country = v },
            { 0x80DA, (c, v) => c.PhysicalAddresses.HomeAddress.CountryCode = v },
            { 0x3A5B, (c, v) => c.PhysicalAddresses.HomeAddress.PostalCode = v },
            { 0x3A5E, (c, v) => c.PhysicalAddresses.HomeAddress.PostOfficeBox = v },
            { 0x3A5C, (c, v) => c.PhysicalAddresses.HomeAddress.StateOrProvince = v },
            { 0x3A5D, (c, v) => c.PhysicalAddresses.HomeAddress.Street = v },
            { 0x801B, (c, v) => c.PhysicalAddresses.WorkAddress.Address = v },
            { 0x3A27, (c, v) => c.PhysicalAddresses.WorkAddress.City = v },
            { 0x3A26, (c, v) => c.PhysicalAddresses.WorkAddress.Country = v },
            { 0x80DB, (c, v) => c.PhysicalAddresses.WorkAddress.CountryCode = v },
            { 0x3A2A, (c, v) => c.PhysicalAddresses.WorkAddress.PostalCode = v },
            { 0x3A2B, (c, v) => c.PhysicalAddresses.WorkAddress.PostOfficeBox = v },
            { 0x3A28, (c, v) => c.PhysicalAddresses.WorkAddress.StateOrProvince = v },
            { 0x3A29, (c, v) => c.PhysicalAddresses.WorkAddress.Street = v },
            { 0x801C, (c, v) => c.PhysicalAddresses.OtherAddress.Address = v },
            { 0x3A5F, (c, v) => c.PhysicalAddresses.OtherAddress.City = v },
            { 0x3A60, (c, v) => c.PhysicalAddresses.OtherAddress.Country = v },
            { 0x80DC, (c, v) => c.PhysicalAddresses.OtherAddress.CountryCode = v },
            { 0x3A61, (c, v) => c.PhysicalAddresses.OtherAddress.PostalCode = v },
            { 0x3A64, (c, v) => c.PhysicalAddresses.OtherAddress.PostOfficeBox = v },
            { 0x3A62, (c, v) => c.PhysicalAddresses.OtherAddress.StateOrProvince = v },
            { 0x3A63, (c, v) => c.PhysicalAddresses.OtherAddress.Street = v },
            { 0x8080, (c, v) => c.ElectronicAddresses.Email1.DisplayName = v },
            { 0x8083, (c, v) => c.ElectronicAddresses.Email1.EmailAddress = v },
            { 0x8090, (c, v) => c.ElectronicAddresses.Email2.DisplayName = v },
            { 0x8093, (c, v) => c.ElectronicAddresses.Email2.EmailAddress = v },
            { 0x80A0, (c, v) => c.ElectronicAddresses.Email3.DisplayName = v },
            { 0x80A3, (c, v) => c.ElectronicAddresses.Email3.EmailAddress = v },
            { 0x3A25, (c, v) => c.ElectronicAddresses.HomeFax.FaxNumber = v },
            { 0x3A24, (c, v) => c.ElectronicAddresses.BusinessFax.FaxNumber = v },
            { 0x3A2E, (c, v) => c.Telephones.AssistantTelephoneNumber = v },
            { 0x3A1B, (c, v) => c.Telephones.Business2TelephoneNumber = v },
            { 0x3A08, (c, v) => c.Telephones.BusinessTelephoneNumber = v },
            { 0x3A02, (c, v) => c.Telephones.CallbackTelephoneNumber = v },
            { 0x3A1E, (c, v) => c.Telephones.CarTelephoneNumber = v },
            { 0x3A57, (c, v) => c.Telephones.CompanyMainTelephoneNumber = v },
            { 0x3A2F, (c, v) => c.Telephones.Home2TelephoneNumber = v },
            { 0x3A09, (c, v) => c.Telephones.HomeTelephoneNumber = v },
            { 0x3A2D, (c, v) => c.Telephones.IsdnNumber = v },
            { 0x3A1C, (c, v) => c.Telephones.MobileTelephoneNumber = v },
            { 0x3A1F, (c, v) => c.Telephones.OtherTelephoneNumber = v },
            { 0x3A21, (c, v) => c.Telephones.PagerTelephoneNumber = v },
            { 0x3A1A, (c, v) => c.Telephones.PrimaryTelephoneNumber = v },
            { 0x3A1D, (c, v) => c.Telephones.RadioTelephoneNumber = v },
            { 0x3A2C, (c, v) => c.Telephones.TelexNumber = v },
            { 0x3A4B, (c, v) => c.Telephones.TtyTddPhoneNumber = v },
        };
    }

    public partial class MapiCalendar : IMapiMessageItem
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Location { get; set; }
        public string Subject { get; set; }
    }

    public partial class MapiTask : IMapiMessageItem
    {
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public string Subject { get; set; }
    }
}
