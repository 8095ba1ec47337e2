/*
 * Two plain data holders with no behaviour. The first has ten string properties that all start
 * empty. The second has string properties preset with product text and contact values. Callers can
 * read or replace every property.
 */
namespace AlbeZo
{
    /// <summary>
    /// Each property starts as an empty string rather than null, so it can be compared or
    /// concatenated without a null check unless a caller assigns null.
    /// </summary>
    public class Lisense
    {
        public string Product { get; set; } = "";

        public string Plan { get; set; } = "";

        public string email_id { get; set; } = "";

        public string machine_id { get; set; } = "";

        public string serial_no { get; set; } = "";

        public string start_date { get; set; } = "";

        public string expire_date { get; set; } = "";

        public string signature { get; set; } = "";

        public string STATUS { get; set; } = "";

        public string OffLineKey { get; set; } = "";
    }

    /// <summary>
    /// Each new instance gets the preset values. Changing one object's property does not alter the
    /// defaults that later instances receive.
    /// </summary>
    public class Product
    {
        public string pd_title { get; set; } = "PowerPST Tools";

        /// <summary>
        /// The version is stored as text, so an ordinal string comparison would place "3.10.0"
        /// before "3.9.0". Numeric ordering needs parsing first.
        /// </summary>
        public string pd_version { get; set; } = "3.1.0";

        public string pd_buyurl { get; set; } = "http://www.vendor.example/powerpst-tools.html";

        public string pd_sales { get; set; } = "sales@vendor.example";

        public string pd_support { get; set; } = "support@vendor.example";

        public string pd_helpurl { get; set; } = "http://technet.vendor.example/category/PowerPST_FAQs.html";

        public string pd_support_url { get; set; } = "http://support.vendor.example/";

        public string pd_about_url { get; set; } = "http://www.vendor.example/";

        public string pd_contact_url { get; set; } = "http://www.vendor.example/p/page.html";

        public string pd_demo_url { get; set; } = "http://powerpst-tools.software.informer.com/3.1/";
    }

}
