/*
 * Hosts an HTML editor page in a WebView and exchanges its content with view models through
 * bindable commands and properties. A static constructor builds the page head once from embedded
 * script and style resources. SetContent reloads the page with the editor's textarea filled,
 * InsertContent calls into the page's script to add markup, and UpdateContent reads the editor's
 * result back into HtmlContent and a plain-text PlainContent. The command properties default to
 * per-instance commands and bind one way to source, so a view model receives them from the control
 * instead of supplying them.
 */
using Garmedor.Acmp.App.Interfaces;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Garmedor.Logging;
using System.Threading.Tasks;
using HtmlAgilityPack;

namespace Garmedor.Acmp.App.Controls
{
    public class HtmlEditor : WebView
    {
        /// <summary>
        /// Prefix of every embedded resource name; a path such as themes/silver/theme.min.js is
        /// looked up as this prefix plus themes.silver.theme.min.js.
        /// </summary>
        private const string EditorResourcePath = "Garmedor.Acmp.App.Resources.HtmlEditor.";
        /// <summary>
        /// Everything up to and including the opening textarea tag; SetContent places the encoded
        /// body right after it and closes with PostContentHtml.
        /// </summary>
        private static readonly string PreContentHtml;
        private static readonly string PostContentHtml;

        /// <summary>
        /// Bundles what SetContent needs: the logger and service handed to the page source, and the
        /// HTML whose body becomes the editor's text.
        /// </summary>
        public class Content
        {
            public ILogger Logger { get; }
            public IAcmpService AcmpService { get; }
            public string Html { get; }

            public Content(ILogger logger, IAcmpService acmpService, string html)
            {
                Logger = logger;
                AcmpService = acmpService;
                Html = html;
            }
        }
        static HtmlEditor()
        {
            var resourceAssembly = typeof(HtmlEditor).Assembly;
            var stringBuilder = new StringBuilder();

            stringBuilder.Append("<!DOCTYPE html><html><head><meta name=\"viewport\" content=\"width=device-width,initial-scale=1,maximum-scale=1\" />");

            void AppendScript(string scriptName)
            {
                // Embedded resource names use dots where the folder path has slashes, so the path
                // is converted before the lookup.
                scriptName = scriptName.Replace('/', '.');
                using var fileStream = resourceAssembly.GetManifestResourceStream(EditorResourcePath + scriptName);
                using var reader = new StreamReader(fileStream);
                stringBuilder.Append("<" + "script" + ">").Append(reader.ReadToEnd()).Append("</" + "script" + ">");
            }

            void AppendStyle(string styleName)
            {
                styleName = styleName.Replace('/', '.');
                using var fileStream = resourceAssembly.GetManifestResourceStream(EditorResourcePath + styleName);
                using var reader = new StreamReader(fileStream);
                stringBuilder.Append("<" + "style" + ">").Append(reader.ReadToEnd()).Append("</" + "style" + ">");
            }

            // The editor, its theme and plugins
            AppendScript("tinymce.min.js");
            // Inline scripts run in the order they are appended, so main.js comes after the editor
            // library, theme, plugins and icons.
            AppendScript("themes/silver/theme.min.js");
            AppendScript("plugins/autoresize/plugin.min.js");
            AppendScript("plugins/lists/plugin.min.js");

            // The icons
            AppendScript("icons/default/icons.min.js");

            // This is our custom script
            AppendScript("main.js");

            // The content styles
            AppendStyle("skins/content/default/content.min.css");

            // The ui styles
            AppendStyle("skins/ui/oxide/skin.min.css");
            AppendStyle("skins/ui/oxide/skin.shadowdom.min.css");
            AppendStyle("skins/ui/oxide/skin.mobile.min.css");
            AppendStyle("skins/ui/oxide/content.min.css");
            AppendStyle("skins/ui/oxide/content.inline.min.css");
            AppendStyle("skins/ui/oxide/content.mobile.min.css");

            // This is our custom css
            AppendStyle("garmedor.css");

            // The editor content sits inside this textarea, which is left open for the content and
            // PostContentHtml.
            stringBuilder.Append("</head><body><textarea id=\"mytextarea\">");

            PreContentHtml = stringBuilder.ToString();
            PostContentHtml = "</textarea></body></html>";
        }

        /// <summary>
        /// The default value creator makes one command per control that forwards its string
        /// parameter to InsertContent; with OneWayToSource the binding hands that command to the
        /// view model.
        /// </summary>
        public static readonly BindableProperty InsertContentCommandProperty = BindableProperty.Create(
            "InsertContentCommand",
            typeof(ICommand),
            typeof(HtmlEditor),
            null,
            defaultBindingMode: BindingMode.OneWayToSource,
            propertyChanged: null,
            coerceValue: null,
            defaultValueCreator: (control) => { return new Command(content => ((HtmlEditor)control).InsertContent((string)content)); }
            );
        public ICommand InsertContentCommand
        {
            get => (ICommand)GetValue(InsertContentCommandProperty);
            // The value comes only from the default value creator, so assigning through this
            // property throws.
            set => throw new InvalidOperationException("readonly property");
        }

        /// <summary>
        ///     The given string parameter inserts into the editor.
        ///     The string is considered as html
        /// </summary>
        /// <param name="content">The content which should be inserted</param>
        public void InsertContent(string content)
        {
            if (content == null) throw new ArgumentNullException(nameof(content));

            // Backslashes are escaped first so the ones added for quotes and line breaks are not
            // doubled; for example it's becomes insertContent('it\'s'); and a CR LF pair becomes
            // \r\n inside the script literal.
            string html = content.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
            Eval("insertContent('" + html + "');");
        }

        /// <summary>
        /// Written only by UpdateContent through SetValue; the full wrapped document is stored, not
        /// just the body.
        /// </summary>
        public static readonly BindableProperty HtmlContentProperty = BindableProperty.Create(
            "HtmlContent",
            typeof(string),
            typeof(HtmlEditor),
            null,
            defaultBindingMode: BindingMode.OneWayToSource);
        public string HtmlContent
        {
            get => (string)GetValue(HtmlContentProperty);
            set => throw new InvalidOperationException("readonly property");
        }

        public static readonly BindableProperty PlainContentProperty = BindableProperty.Create(
            "PlainContent",
            typeof(string),
            typeof(HtmlEditor),
            null,
            defaultBindingMode: BindingMode.OneWayToSource);
        public string PlainContent
        {
            get => (string)GetValue(PlainContentProperty);
            set => throw new InvalidOperationException("readonly property");
        }

        public static readonly BindableProperty SetContentCommandProperty = BindableProperty.Create(
            "SetContentCommand",
            typeof(ICommand),
            typeof(HtmlEditor),
            null,
            defaultBindingMode: BindingMode.OneWayToSource,
            propertyChanged: null,
            coerceValue: null,
            defaultValueCreator: (control) => { return new Command(content => ((HtmlEditor)control).SetContent((Content)content)); }
            );
        public ICommand SetContentCommand
        {
            get => (ICommand)GetValue(SetContentCommandProperty);
            set => throw new InvalidOperationException("readonly property");
        }

        /// <summary>
        ///     Sets the given html as content for the editor
        /// </summary>
        /// <param name="content">The content to set</param>
        public void SetContent(Content content)
        {
            // Returns the text between the body start tag and the closing body tag, trimmed; null,
            // empty or body-less input comes back unchanged.
            string GetBodyContent(string html)
            {
                if (string.IsNullOrEmpty(html))
                {
                    return html;
                }

                int bodyIndex = html.IndexOf("<body");
                if (bodyIndex == -1)
                {
                    return html;
                }

                int htmlOfBodyIndex = html.IndexOf(">", bodyIndex);
                int bodyEndIndex = html.IndexOf("</body");

                // Example: for <html><body class='x'> <p>Hi</p> </body></html> the substring runs
                // from after the tag's > up to </body and trims to <p>Hi</p>.
                return html.Substring(htmlOfBodyIndex + 1, bodyEndIndex - htmlOfBodyIndex - 1).Trim();
            }

            // Setting Source reloads the whole page, so the previous editor state is replaced;
            // HtmlEncode keeps the markup as text inside the textarea so it cannot end the
            // textarea early.
            Source = new CustomHtmlWebViewSource(content.Logger, content.AcmpService) 
            { 
                Html = PreContentHtml + WebUtility.HtmlEncode(SanitizeBodyFromAcmp(GetBodyContent(content.Html))) + PostContentHtml 
            };
        }

        public static readonly BindableProperty UpdateContentPropertyCommandProperty = BindableProperty.Create(
            "UpdateContentPropertyCommand",
            typeof(ICommand),
            typeof(HtmlEditor),
            null,
            defaultBindingMode: BindingMode.OneWayToSource,
            propertyChanged: null,
            coerceValue: null,
            defaultValueCreator: (control) => { return new AsyncCommand(((HtmlEditor)control).UpdateContent); }
            );
        /// <summary>
        /// Unlike the other command properties, this setter stores a value, which replaces the
        /// AsyncCommand the default value creator made.
        /// </summary>
        public ICommand UpdateContentPropertyCommand
        {
            get => (ICommand)GetValue(UpdateContentPropertyCommandProperty);
            set => SetValue(UpdateContentPropertyCommandProperty, value);
        }

        private async Task UpdateContent()
        {
            // Reads the editor's current markup through the page's getResult function.
            string html = await EvaluateJavaScriptAsync("getResult();");

            // Wrapping the result in html and body tags ensures the //body lookup below finds a
            // node.
            html = SanitizeBodyForAcmp(html);

            var htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(html);
            // Only the body's direct children and the items of its ul lists are read. Paragraphs and
            // list items each end a line, a ul contributes only its li items, and any other node's
            // text is appended without a break.
            var nodes = htmlDoc.DocumentNode.SelectSingleNode("//body").ChildNodes;

            // Example: <p>A</p><ul><li>B</li></ul>tail gives A and B each on their own line
            // followed by tail with no line break.
            StringBuilder plainContent = new StringBuilder();
            foreach (var node in nodes)
            {
                if (node.Name == "p" || node.Name == "li")
                {
                    plainContent.AppendLine(node.InnerText);
                }
                else if (node.Name == "ul")
                {
                    foreach (var item in node.ChildNodes)
                    {
                        if (item.Name == "li")
                        {
                            plainContent.AppendLine(item.InnerText);
                        }
                    }
                }
                else
                {
                    plainContent.Append(node.InnerText);
                }
            }

            // remove all the nbsp stuff
            plainContent.Replace("&nbsp;", string.Empty);

            // SetValue is used directly because the public setters throw; OneWayToSource bindings
            // then push both values to the view model.
            SetValue(HtmlContentProperty, html);
            SetValue(PlainContentProperty, plainContent.ToString());
        }

        private string SanitizeBodyForAcmp(string bodyContent)
        {
            string html = new StringBuilder()
                .Append("<html><head></head><body>")
                .Append(bodyContent)
                .Append("</body></html>")
                .Replace("\\n", string.Empty)
                .Replace("\\u003C", "<")
                .Replace("\\\"", "\"")
                .ToString();

            return html;
        }

        /// <summary>
        /// Adds an inline text-align style matching each div align attribute and keeps the
        /// attribute; for example div align="center" becomes div style="text-align: center;"
        /// align="center". Only these exact lowercase, double-quoted forms are matched.
        /// </summary>
        private string SanitizeBodyFromAcmp(string bodyContent)
        {
            var stringBuilder = new StringBuilder(bodyContent);
            var sanitized = stringBuilder.Replace("div align=\"left\"", "div style=\"text-align: left;\" align=\"left\"")
                .Replace("div align=\"center\"", "div style=\"text-align: center;\" align=\"center\"")
                .Replace("div align=\"right\"", "div style=\"text-align: right;\" align=\"right\"")
                .Replace("div align=\"justify\"", "div style=\"text-align: justify;\" align=\"justify\"");

            return sanitized.ToString();
        }
    }
}
