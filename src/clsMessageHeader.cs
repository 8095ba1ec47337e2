namespace AlbeZo
{
    /// <summary>
    /// A row of the main window's message list; no is the message's position in the listed
    /// messages.
    /// </summary>
    public class clsMessageHeader
    {
        public int no { get; set; }

        public string From { get; set; }

        public string Subject { get; set; }

        public string Date { get; set; }
    }
}
