namespace AlbeZo
{
    /// <summary>
    /// One row of SaveData's option list. The designer binds the check box to IsSelected and the
    /// two columns to Inbox and InboxEmailAddress, which are these fields under those names.
    /// </summary>
    public class ExportDataOption
    {
        public bool exportcheck;
        public string ExportOption;
        public string ExportDesc;

        public bool IsSelected
        {
            get { return exportcheck; }
            set { exportcheck = value; }
        }

        public string Inbox
        {
            get { return ExportOption; }
        }

        public string InboxEmailAddress
        {
            get { return ExportDesc; }
        }
    }
}
