/*
 * Adjusts HTML strings for display in a label. Both methods change the text only on Android and
 * return it unchanged elsewhere.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Helper
{
    public static class HtmlHelper
    {
        public static string CleanUpHtmlForLabel(string html)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // The lazy match with singleline mode removes each comment on its own, including
                // comments that span lines.
                html = Regex.Replace(html, @"<!--(?s).+?-->", string.Empty);
            }
            return html;
        }

        public static string AdjustColorByTheme(string html, string colorHex)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Rewrites every hex color declaration, e.g. "color:#ff0000" becomes "color: "
                // followed by colorHex.
                html = Regex.Replace(html, @"color:\s?#[A-Fa-f0-9]*", "color: " + colorHex);
            }

            return html;
        }
    }
}
