// Stands in for the phone's web view running the app's HTML editor page (Resources/HtmlEditor/main.js): no
// script runs here, so the page's functions that the app calls (getResult, insertContent, insertText,
// insertImage) are answered on the editor's content, which starts as the page's textarea and is typed by the user.
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Host
{
    public static class WebEditor
    {
        private static readonly Regex Textarea = new Regex("<textarea id=\"mytextarea\">(.*?)</textarea>", RegexOptions.Singleline);
        private static readonly Regex Call = new Regex(@"^(\w+)\('(.*)'\);?$|^(\w+)\(\);?$", RegexOptions.Singleline);
        private static readonly ConditionalWeakTable<WebView, string[]> contents = new ConditionalWeakTable<WebView, string[]>();

        /// <summary>As a renderer does: the web view's script calls go to the page.</summary>
        public static void Attach(WebView webView)
        {
            if (contents.TryGetValue(webView, out _))
                return;
            contents.Add(webView, new string[2]);
            IWebViewController controller = webView;
            controller.EvaluateJavaScriptRequested += script => Task.FromResult(Run(webView, script));
            controller.EvalRequested += (sender, e) => Run(webView, e.Script);
        }

        /// <summary>The editor's content, or null when the page shown is no editor.</summary>
        public static string Content(WebView webView)
        {
            var html = (webView.Source as HtmlWebViewSource)?.Html;
            var match = html == null ? null : Textarea.Match(html);
            if (match?.Success != true || !contents.TryGetValue(webView, out var state))
                return null;
            if (state[0] != html)
                (state[0], state[1]) = (html, WebUtility.HtmlDecode(match.Groups[1].Value));
            return state[1];
        }

        /// <summary>The user's typing: the editor holds the text (HTML) given.</summary>
        public static void Type(WebView webView, string html)
        {
            if (Content(webView) != null && contents.TryGetValue(webView, out var state))
                state[1] = html;
        }

        private static string Run(WebView webView, string script)
        {
            var content = Content(webView);
            var call = Call.Match(script ?? "");
            if (content == null || !call.Success)
                return null;
            var argument = call.Groups[2].Value.Replace("\\'", "'").Replace("\\\\", "\\");
            switch (call.Groups[1].Success ? call.Groups[1].Value : call.Groups[3].Value)
            {
                case "getResult":
                    return content;
                case "insertContent":
                case "insertText":
                    Type(webView, content + argument);
                    return null;
                case "insertImage":
                    Type(webView, content + "<img src=\"" + argument + "\" />");
                    return null;
                default:
                    return null;
            }
        }
    }
}
