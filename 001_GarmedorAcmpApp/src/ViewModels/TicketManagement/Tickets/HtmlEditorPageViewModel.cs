/*
 * Shows a ticket's HTML description in a web view, either read-only or inside an embedded TinyMCE
 * editor, and hands edited HTML back to the page that opened it. OnNavigatedTo reads the HTML,
 * title and attachment list from the navigation parameters. In edit mode it inlines the editor
 * scripts and stylesheets from embedded resources and wraps the body content in a textarea page;
 * in view mode it inlines one stylesheet into the existing head. The view assigns the GetResult,
 * InsertText and InsertContent delegates, which this class calls to read or change the editor
 * content. Save converts the editor result into a full document plus a plain-text version and
 * returns both, with the attachment list, through GoBackAsync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Resources;
using Prism.Navigation;
using Xamarin.Forms;
using Garmedor.Acmp.App.Controls;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Extensions;
using HtmlAgilityPack;
using System.Linq;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class HtmlEditorPageViewModel : BaseViewModel
    {
        private readonly IHelpdeskSettings helpdeskSettings;

        /// <summary>
        /// Taken from the "NewAttachments" parameter or started empty, handed to the image helper
        /// and returned unchanged by reference on save.
        /// </summary>
        private IList<TicketAttachmentInfo> newTicketAttachments;

        /// <summary>
        /// Resource names are this prefix plus the file path with '/' turned into '.', e.g.
        /// "skins/ui/oxide/skin.min.css" becomes
        /// "Garmedor.Acmp.App.Resources.HtmlEditor.skins.ui.oxide.skin.min.css".
        /// </summary>
        private const string EditorResourcePath = "Garmedor.Acmp.App.Resources.HtmlEditor.";

        private bool isEdit;

        private string description;

        public bool IsEdit
        {
            get => isEdit;
            set => SetProperty(ref isEdit, value);
        }

        /// <summary>
        /// Awaited directly by ExecuteSaveCommand, so it must be assigned before Save can run.
        /// </summary>
        public Func<Task<string>> GetResult { get; set; }
        public Func<string, Task> InsertText { get; set; }
        public Func<string, Task> InsertImage { get; set; }
        public Action<string> InsertContent { get; set; }
        /// <summary>
        /// A plain auto-property, so OnNavigatedTo raises the change notification itself after
        /// replacing it.
        /// </summary>
        public WebViewSource Source { get; set; }

        public ICommand SaveCommand { get; }
        public ICommand AttachImageCommand { get; }
        public ICommand AddTextModuleCommand { get; }

        /// <summary>
        /// Filled by InjectEditor and inlined by GenerateEditorHtml in list order.
        /// </summary>
        private List<string> scripts = new List<string>();

        /// <summary>
        /// Holds stylesheet text for both modes; InjectViewStyles and InjectEditor add to it and
        /// each then inlines it as style blocks.
        /// </summary>
        private List<string> styles = new List<string>();

        public HtmlEditorPageViewModel(INavigationService navigationService,
                                       IHelpdeskSettings helpdeskSettings,
                                       BaseViewModelOptions options)
                     : base(navigationService, options)
        {
            this.helpdeskSettings = helpdeskSettings;

            SaveCommand = new DelegateCommand(async () => await ExecuteSaveCommand());
            AddTextModuleCommand = new DelegateCommand(async () => await ExecuteAddTextModuleCommand());
            // Image upload needs server file transfer and version 1 of the SaveTicketAttachments
            // command; without either, only an error dialog is shown.
            AttachImageCommand = new DelegateCommand(async () =>
            {
                if (!AcmpService.IsFiletransferSupported() ||
                    !CommandVersionService.ContainsCommands((AcmpCommands.SaveTicketAttachments, 1)))
                {
                    ShowDialog(TextResources.Error_MandatoryCommand,
                               TextResources.MissingMandatory);
                    return;
                }
                await HDAttachmentHelper.InsertImage(UserDialogs,
                                                    helpdeskSettings,
                                                    AcmpService,
                                                    (message) => { ShowDialog(message); },
                                                    InsertContent,
                                                    newTicketAttachments);
            });
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Coming back from the text module page: the text is inserted into the running editor
            // and the method returns before any HTML is reloaded, so the current edits stay in
            // place.
            if (parameters.ContainsKey("TextModule"))
            {
                if (parameters["TextModule"] is TicketTextModule textModule)
                    await InsertText?.Invoke(textModule.Text);
                return;
            }

            if (parameters.TryGetValue("Title", out string title))
                Title = title;

            // The description is required; without it the page navigates back.
            if (parameters.TryGetValue("HtmlDescription", out string htmlDecription))
                description = htmlDecription;
            else
                await NavigationService.GoBackAsync();

            if (parameters.TryGetValue<IEnumerable<TicketAttachmentInfo>>("NewAttachments", out var newAttachments) && newAttachments is not null)
                newTicketAttachments = newAttachments.ToList();
            else
                newTicketAttachments = new List<TicketAttachmentInfo>();

            // Only the presence of the key matters; its value is ignored.
            IsEdit = parameters.ContainsKey("EditHtml");

            if (IsEdit)
                await InjectEditor();
            else
                await InjectViewStyles();

            // Built after the injection step so the web view receives the rewritten description.
            Source = new CustomHtmlWebViewSource(Logger, AcmpService) { Html = description };

            RaisePropertyChanged(nameof(Source));

            base.OnNavigatedTo(parameters);
        }

        private async Task InjectViewStyles()
        {
            var assembly = this.GetType().GetTypeInfo().Assembly;
            var files = new[]
            {
                "garmedor.css"
            };
            foreach (var file in files)
            {
                using var stream = new StreamReader(assembly.GetManifestResourceStream($"{EditorResourcePath}{file.Replace('/', '.')}"));
                styles.Add(await stream.ReadToEndAsync());
            }

            try
            {
                // Every literal "<head>" is replaced by itself plus the inlined styles; a head tag
                // written with attributes is not matched, and then no styles are added.
                var head = new StringBuilder().Append("<head>" + Environment.NewLine);

                foreach (var script in styles)
                    head.Append("<style>").Append(script).Append("</style>");

                // A null description throws here and is handled by the catch, which logs, shows an
                // error and leaves the page.
                description = description.Replace("<head>", head.ToString());
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ShowDialog(TextResources.Error_InvalidHtml, TextResources.Error, TextResources.OK);
                await NavigationService.GoBackAsync();
            }
        }

        private async Task InjectEditor()
        {
            var assembly = this.GetType().GetTypeInfo().Assembly;
            var files = new[]
            {
                "tinymce.min.js",
                "themes/silver/theme.min.js",
                "plugins/autoresize/plugin.min.js",
                "plugins/lists/plugin.min.js",
                "icons/default/icons.min.js",
                "main.js"
            };
            // This local array shadows the field, which is why the loop below writes to
            // this.styles.
            var styles = new[]
            {
                "skins/content/default/content.min.css",
                "skins/ui/oxide/skin.min.css",
                "skins/ui/oxide/skin.shadowdom.min.css",
                "skins/ui/oxide/skin.mobile.min.css",
                "skins/ui/oxide/content.min.css",
                "skins/ui/oxide/content.inline.min.css",
                "skins/ui/oxide/content.mobile.min.css",
                "garmedor.css"
            };
            // The script text is inlined in this order, so main.js runs after the library, theme,
            // plugins and icons.
            foreach (var file in files)
            {
                using var stream = new StreamReader(assembly.GetManifestResourceStream($"{EditorResourcePath}{file.Replace('/', '.')}"));
                scripts.Add(await stream.ReadToEndAsync());
            }
            foreach (var file in styles)
            {
                using var stream = new StreamReader(assembly.GetManifestResourceStream($"{EditorResourcePath}{file.Replace('/', '.')}"));
                this.styles.Add(await stream.ReadToEndAsync());
            }
            try
            {
                // The body is cut out of the stored document, div align attributes get matching
                // inline styles, and the result is placed in the editor page.
                description = GenerateEditorHtml(SanitizeBodyFromAcmp(GetBodyContent(description)));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ShowDialog(TextResources.Error_InvalidHtml, TextResources.Error, TextResources.OK);
                await NavigationService.GoBackAsync();
            }
        }

        private async Task ExecuteSaveCommand()
        {
            // The editor result is only body markup; it is wrapped in a full html/body document,
            // which the body lookup below depends on.
            var htmlContent = SanitizeBodyForAcmp(await GetResult());

            var parameters = new NavigationParameters
            {
                { "HtmlDescription", htmlContent }
            };

            var doc = new HtmlDocument();
            doc.LoadHtml(htmlContent);

            // Plain text is built from the top-level body children and the li items of a ul: p and
            // li end with a line break, ul contributes nothing itself, and any other node's text is
            // appended inline.
            var nodes = doc.DocumentNode.SelectSingleNode("//body").ChildNodes;
            var descriptionBuilder = new StringBuilder();

            foreach (var node in nodes)
            {
                if (node.Name == "p" || node.Name == "li")
                {
                    descriptionBuilder.AppendLine(node.InnerText);
                }
                else if (node.Name == "ul")
                {
                    foreach (var item in node.ChildNodes)
                        if (item.Name == "li")
                            descriptionBuilder.AppendLine(item.InnerText);
                }
                else
                {
                    descriptionBuilder.Append(node.InnerText);
                }
            }

            // InnerText keeps entities undecoded, so a literal "&nbsp;" is removed here rather
            // than turned into a space.
            var plaintextDescription = descriptionBuilder.ToString().Replace("&nbsp;", string.Empty);

            parameters.Add("PlaintextDescription", plaintextDescription);
            parameters.Add("NewAttachments", newTicketAttachments);

            await NavigationService.GoBackAsync(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Adds a "PreserveState" key with a null value to the parameters of every navigation
            // away from this page.
            parameters.Add("PreserveState", null);

            base.OnNavigatedFrom(parameters);
        }

        private async Task ExecuteAddTextModuleCommand()
        {
            await NavigationService.NavigateAsync("TextModules");
        }

        /// <summary>
        /// Returns the trimmed text between the end of the opening body tag and "&lt;/body", e.g.
        /// "&lt;html&gt;&lt;body class=\"x\"&gt; &lt;p&gt;a&lt;/p&gt; &lt;/body&gt;&lt;/html&gt;"
        /// gives "&lt;p&gt;a&lt;/p&gt;". Null, empty or body-less input is returned unchanged.
        /// </summary>
        private string GetBodyContent(string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;

            var bodyStart = html.IndexOf("<body");
            if (bodyStart == -1)
                return html;
            // Searching from the body start skips the tag's attributes and finds the end of the
            // opening tag.
            var tagEnd = html.IndexOf(">", bodyStart);

            var bodyEnd = html.IndexOf("</body");

            return html.Substring(tagEnd + 1, bodyEnd - tagEnd - 1).Trim();
        }

        /// <summary>
        /// Builds a standalone page with every script and style inlined in the head. The content is
        /// HTML-encoded inside the textarea with id "mytextarea", so its markup stays text until
        /// the editor script picks it up.
        /// </summary>
        private string GenerateEditorHtml(string bodyContent)
        {
            var builder = new StringBuilder()
                .Append("<!DOCTYPE html><html><head><meta name=\"viewport\" content=\"width=device-width,initial-scale=1,maximum-scale=1\" />");

            foreach (var script in scripts)
                builder.Append("<script>")
                       .Append(script)
                       .Append("</script>");

            foreach (var style in styles)
                builder.Append("<style>")
                       .Append(style)
                       .Append("</style>");

            return builder.Append("</head><body><textarea id=\"mytextarea\">")
                          .Append(WebUtility.HtmlEncode(bodyContent))
                          .Append("</textarea></body></html>")
                          .ToString();
        }

        private string SanitizeBodyForAcmp(string bodyContent)
        {
            return new StringBuilder()
                          .Append("<html><head></head><body>")
                          .Append(bodyContent)
                          .Append("</body></html>")
                          .Replace((@"\n"), string.Empty)
                          .Replace("\\u003C", "<")
                          .Replace("\\\"", "\"")
                          .ToString();
        }

        /// <summary>
        /// Adds an inline text-align style that mirrors each div align attribute, e.g. &lt;div
        /// align="center"&gt; becomes &lt;div style="text-align: center;" align="center"&gt;. Only
        /// this exact spelling and attribute order is matched.
        /// </summary>
        private string SanitizeBodyFromAcmp(string bodyContent)
        {
            return new StringBuilder()
                          .Append(bodyContent)
                          .Replace("div align=\"left\"", "div style=\"text-align: left;\" align=\"left\"")
                          .Replace("div align=\"center\"", "div style=\"text-align: center;\" align=\"center\"")
                          .Replace("div align=\"right\"", "div style=\"text-align: right;\" align=\"right\"")
                          .Replace("div align=\"justify\"", "div style=\"text-align: justify;\" align=\"justify\"")
                          .ToString();
        }

        /// <summary>
        /// Builds a data URI image tag, e.g. "png" with bytes {1, 2, 3} gives &lt;img
        /// src="data:image/png;base64, AQID"/&gt;, with the space after the comma kept as written.
        /// </summary>
        private string GenerateImageTag(string imageType, byte[] image)
        {
            var imageText = Convert.ToBase64String(image);
            return new StringBuilder()
                        .Append("<img src=\"data:image/")
                        .Append(imageType)
                        .Append(";base64, ")
                        .Append(imageText)
                        .Append("\"/>")
                        .ToString();
        }

        /// <summary>
        /// Collects each substring from "&lt;img src" up to the following "/&gt;" and logs it,
        /// continuing the search from the end of the previous match.
        /// </summary>
        private void HandleImages(string description)
        {
            var startIndex = 0;
            var images = new List<string>();
            while (startIndex != -1)
            {
                var imageStartIndex = description.IndexOf("<img src", startIndex);
                var imageEndIndex = description.IndexOf("/>", imageStartIndex);
                images.Add(description.Substring(imageStartIndex, imageEndIndex - imageStartIndex));
                startIndex = imageEndIndex;
            }

            foreach (var image in images)
                Logger.LogInformation(image);
        }

        /// <summary>
        /// Replaces each outermost blockquote with a p indented by 20px per level, where the level
        /// is 1 plus the number of blockquotes nested inside. The first non-blockquote descendant
        /// with non-blank content is placed into the new p. For example, a blockquote holding
        /// another blockquote holding &lt;p&gt;x&lt;/p&gt; gives level 2 and padding-left: 40px.
        /// </summary>
        private string ConvertFromBlockquote(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            var descendants = doc.DocumentNode.Descendants().Where(x => x.Name == "blockquote");
            if (descendants is null)
                return html;

            var allBlockquotes = descendants.Select(x => x);

            var outerBlockquotes = new List<HtmlNode>();

            // Only blockquotes without a blockquote ancestor are replaced; nested ones only raise
            // the level of their outer one.
            foreach (var descendant in allBlockquotes)
                if (!descendant.Ancestors().Any(x => x.Name == "blockquote"))
                    outerBlockquotes.Add(descendant);

            foreach (var blockquote in outerBlockquotes)
            {
                var innerNodes = blockquote.Descendants().ToArray();
                var lvl = 1 + innerNodes.Count(x => x.Name == "blockquote");
                var paragraphNode = HtmlNode.CreateNode($"<p style=\"padding-left: {20 * lvl}px;\"></p>");
                var blockquotes = blockquote.Descendants().First(x => x.Name != "blockquote" && !string.IsNullOrWhiteSpace(x.InnerHtml));
                paragraphNode.ChildNodes.Add(blockquotes);
                blockquote.ParentNode.ReplaceChild(paragraphNode, blockquote);
            }

            return doc.DocumentNode.OuterHtml;
        }

        /// <summary>
        /// Turns indented paragraphs back into nested blockquotes. The value between the first
        /// colon after "padding" and the next semicolon, with "px" removed, divided by 20 gives the
        /// depth: "padding-left: 40px;" gives 40 and depth 2, and integer division turns 30px into
        /// depth 1. The value "0 0 0 0" gives depth 0, and such a p is left as it is.
        /// </summary>
        private string ConvertToBlockquote(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            var descendants = doc.DocumentNode.SelectNodes("//p");
            if (descendants is null)
                return html;

            foreach (var p in descendants.Where(x => x.Attributes.Any(y => y.Name == "style" && y.Value.Contains("padding"))))
            {
                var paddingStyle = p.Attributes.First(x => x.Name == "style");
                var paddingStart = paddingStyle.Value.IndexOf("padding");
                var colonIndex = paddingStyle.Value.IndexOf(":", paddingStart) + 1;
                var semicolon = paddingStyle.Value.IndexOf(";", colonIndex);
                var paddingLeft = paddingStyle.Value.Substring(colonIndex, semicolon - colonIndex).Trim().Replace("px", string.Empty);
                var lvl = paddingLeft != "0 0 0 0" ? int.Parse(paddingLeft) / 20 : 0;

                var blockquoteNode = HtmlNode.CreateNode("<blockquote></blockquote>");
                var cloneNode = blockquoteNode;
                // The outer node already counts as one level, so lvl - 1 more are nested inside
                // it; cloneNode tracks the innermost one, which receives the paragraph's first
                // child.
                for (var i = 0; i < lvl -1; i++)
                {
                    var node = HtmlNode.CreateNode("<blockquote></blockquote>");
                    cloneNode.ChildNodes.Add(node);
                    cloneNode = node;
                }

                if (lvl > 0)
                {
                    cloneNode.ChildNodes.Add(p.ChildNodes.First());

                    p.ParentNode.ReplaceChild(blockquoteNode, p);
                }
            }

            return doc.DocumentNode.OuterHtml;
        }
    }
}
