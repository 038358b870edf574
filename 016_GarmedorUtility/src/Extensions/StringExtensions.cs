namespace Garmedor.Utility
{
    public static class StringExtensions
    {
        /// <summary>
        /// The first <paramref name="maxLength"/> characters of the text; shorter text and null are returned as they are.
        /// </summary>
        public static string TrimToLength(this string text, int maxLength)
        {
            if (text == null || text.Length <= maxLength)
                return text;
            return text.Substring(0, maxLength);
        }
    }
}
