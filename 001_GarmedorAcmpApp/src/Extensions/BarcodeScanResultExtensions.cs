/*
 * Splits a scanned barcode text of the form "category/rest" into a navigation category and the
 * remaining text. The prefix counts as a category only when PageNavigationRegistry knows it as a
 * page.
 */
using Garmedor.Acmp.App.Libs.Interfaces.Barcode;
using Prism.Navigation;

namespace Garmedor.Acmp.App.Extensions
{
    public static class BarcodeScanResultExtensions
    {
        public static string ParseText(this IBarcodeScanResult scanResult, out string targetCategory)
        {
            string type = scanResult.Text;
            // Null or empty scan text is returned unchanged, with an empty category.
            if (string.IsNullOrEmpty(type))
            {
                targetCategory = string.Empty;
                return type;
            }

            // Leading slashes are removed first, so "/Page/123" is handled like "Page/123".
            type = type.TrimStart('/');

            if (type.Contains('/'.ToString()))
            {
                // The limit of two parts splits only at the first slash. For example, "Page/a/b"
                // gives category "Page" and text "a/b".
                string[] parts = type.Split(new char[] { '/' }, 2);
                // An unregistered prefix means the slash belongs to the data. For example,
                // "abc/123" with no page "abc" returns "abc/123" whole, with no category.
                if (!string.IsNullOrEmpty(parts[0]) && PageNavigationRegistry.GetPageNavigationInfo(parts[0]) is null)
                {
                    targetCategory = string.Empty;
                    return type;
                }

                targetCategory = parts[0] ?? string.Empty;
                return parts[1];
            }
            else
            {
                targetCategory = string.Empty;
                return type;
            }
        }
    }
}
