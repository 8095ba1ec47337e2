namespace StringDecoder
{
    /// <summary>
    /// The code's hidden strings. They are not decoded here: every lookup returns an empty
    /// string, so the code builds and runs without their text.
    /// </summary>
    public static class StringTable
    {
        public static string RDKhLRaObh(int index)
        {
            return string.Empty;
        }
    }
}
