/*
 * Backs the page where a closing comment for a ticket is written, reusing the new-comment page
 * with time tracking turned off. When the page is opened, it either inserts a chosen text module
 * into the HTML editor, or takes the comment item and its HTML description and loads that text
 * into the editor. On confirm, the editor's HTML is wrapped in a full document and unescaped. It
 * is then flattened to plain text and returned to the previous page together with the item.
 */
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using static Garmedor.Acmp.App.Controls.HtmlEditor;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using HtmlAgilityPack;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments
{
    public class CloseTicketCommentPageViewModel : NewTicketCommentPageViewModel
    {
        public ICommand ConfirmCommand { get; }

        public override bool IsTimeTrackingEnabled => false;

        public CloseTicketCommentPageViewModel(INavigationService                        navigationService,
                                               DetailsViewModelOptions<TicketCommentInfo, TicketComment> options,
                                               IEventAggregator                          eventAggregator,
                                               IAcmpSettingsProvider                     acmpSettings,
                                               IBasePropertyValidator                    propertyValidator,
                                               IPermissions                              permissionService,
                                               IAcmpSchemaService                        acmpSchemaService,
                                               IHelpdeskSettings helpdeskSettings,
                                               IDialogServiceEx dialogService) : base(
            navigationService,
            options,
            eventAggregator,
            acmpSettings,
            propertyValidator,
            permissionService,
            acmpSchemaService,
            helpdeskSettings,
            dialogService)
        {
            // The async lambda makes the command fire and forget, so the command returns before
            // navigation finishes.
            ConfirmCommand = new DelegateCommand(async () => await ExecuteConfirmCommand());
        }

        private async Task ExecuteConfirmCommand()
        {
            // Awaited before HtmlContent is read, so anything the base class does before
            // validation happens first.
            await BeforeValidation();

            // The wrapping adds a body element, so the SelectSingleNode("//body") lookup below
            // finds a node.
            var htmlDescription = SanitizeBodyForAcmp(HtmlContent);

            var doc = new HtmlDocument();
            doc.LoadHtml(htmlDescription);

            // Direct children of body are walked, plus the li children of a body-level ul; other
            // nested block elements contribute only their inner text.
            var plainText = doc.DocumentNode.SelectSingleNode("//body").ChildNodes;
            // Example: "<p>A</p><ul><li>B</li></ul>x" gives A, a line break, B, a line break, then
            // x. AppendLine ends each line with Environment.NewLine.
            var plainTextBuilder = new StringBuilder();

            foreach (var htmlNode in plainText)
            {
                // Paragraphs and list items end with a line break; a ul contributes one line per
                // li child.
                if (htmlNode.Name == "p" || htmlNode.Name == "li")
                {
                    plainTextBuilder.AppendLine(htmlNode.InnerText);
                }
                else if (htmlNode.Name != "ul")
                {
                    // Text nodes and inline elements such as b or span are appended without a line
                    // break, so they run on into the next block.
                    plainTextBuilder.Append(htmlNode.InnerText);
                }
                else
                {
                    foreach (var listItem in htmlNode.ChildNodes)
                    {
                        if (listItem.Name == "li")
                        {
                            plainTextBuilder.AppendLine(listItem.InnerText);
                        }
                    }
                }
            }

            // &nbsp; entities left in InnerText are removed, not turned into spaces.
            await NavigationService.GoBackAsync((NavigationConsts.Parameters.Item, Item), (NavigationConsts.Parameters.PlaintextDescription, plainTextBuilder.ToString().Replace("&nbsp;", string.Empty)));
        }

        string SanitizeBodyForAcmp(string bodyContent)
        {
            var unsafeHtml = new StringBuilder();

            unsafeHtml.Append("<html><head></head><body>");
            unsafeHtml.Append(bodyContent);
            unsafeHtml.Append("</body></html>");

            var htmlContent = unsafeHtml.Replace("\\n", string.Empty)
                                        .Replace("\\u003C", "<")
                                        .Replace("\\\"", "\"")
                                        .ToString();

            return htmlContent;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey(NavigationConsts.Parameters.TextModule))
            {
                if (parameters[NavigationConsts.Parameters.TextModule] is TicketTextModule textModule)
                {
                    // Newlines in the module text become <br/> so they show as line breaks in the
                    // HTML editor. The return skips the item and description handling, so the
                    // current comment is kept.
                    InsertContentCommand?.Execute(textModule.Text.Replace("\n", "<br/>"));
                }
                return;
            }

            // TryGetValue matches only when the stored value is a TicketComment; otherwise Item
            // stays as it was.
            if (parameters.TryGetValue(NavigationConsts.Parameters.Item, out TicketComment value))
            {
                Item = value;
                RaisePropertyChanged(nameof(Item));
            }

            if (parameters.ContainsKey(NavigationConsts.Parameters.HtmlDescription))
            {
                // Dereferences Item, so Item must be non-null by this point. The description
                // overrides any CommentText the item came with.
                Item.CommentText = parameters[NavigationConsts.Parameters.HtmlDescription].ToString();
            }

            RaisePropertyChanged(nameof(SendAttachmentsSelected));
            RaisePropertyChanged(nameof(Item.IsVisibleForWeb));
            RaisePropertyChanged(nameof(OnNavigatedTo));

            // Pushes the comment text into the editor after Item and CommentText are settled.
            // Item?. passes null text when there is no item.
            this.SetContentCommand?.Execute(new Content(Logger, AcmpService, Item?.CommentText));
        }

    }
}
