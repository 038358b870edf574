using System.Text;

namespace Garmedor.Utility
{
    /// <summary>
    /// Helpers for byte arrays.
    /// </summary>
    public static class ByteHelper
    {
        /// <summary>
        /// Appends the first <paramref name="maxLength"/> bytes as upper-case hex pairs without separators.
        /// </summary>
        public static void ByteArrayToHexString(byte[] bytes, StringBuilder sb, int maxLength)
        {
            for (int i = 0; i < bytes.Length && i < maxLength; i++)
                sb.Append(bytes[i].ToString("X2"));
        }

        private static readonly string[] SizeSuffixes = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };

        /// <summary>
        /// A byte count in the largest unit (steps of 1024) that keeps it at least 1, e.g. 1536 gives "1.50 KB"
        /// with two decimals; negative counts keep their sign.
        /// </summary>
        public static string GetSizeWithSuffix(long bytes, int decimals, System.Globalization.CultureInfo culture)
        {
            int unit = 0;
            decimal size = System.Math.Abs((decimal)bytes);
            while (size >= 1024 && unit < SizeSuffixes.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return (System.Math.Sign(bytes) * size).ToString("N" + decimals, culture) + " " + SizeSuffixes[unit];
        }
    }
}
