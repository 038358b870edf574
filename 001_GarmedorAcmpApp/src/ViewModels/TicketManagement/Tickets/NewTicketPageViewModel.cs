/*
 * Drives the page for creating a ticket, and its runtime type decides which attachment upload path
 * runs. It registers validators for title and keywords, then reloads helpdesk settings on each
 * arrival to fill the option lists that OnNew and the pickers use. It also takes results back from
 * the HTML editor and the picker pages. Custom fields go through ticketCustomFieldService: stored
 * values become node view models, are checked in Validate, and are written back into Item before
 * validation. Save ends by uploading new attachments behind a dialog and moving to the ticket
 * details. The fromUploadDialog flag makes the return from that dialog skip the next
 * OnNavigatedTo.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Logging;
using Garmedor.Utility;
using Garmedor.Xamarin.Helper;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Permissions.Abstractions;
using System.Text.RegularExpressions;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    /// <summary>
    /// The type arguments fix the info and entity types, plus the context types built from the
    /// current Item by the three context properties below.
    /// </summary>
    public class NewTicketPageViewModel : NewItemPageViewModel<TicketInfo, Ticket, SelectContexts, DeleteContexts, ScanContexts>
    {
        private readonly IHelpdeskSettings helpdeskSettings;
        private readonly IConnectionSettings connectionSettings;
        private readonly ITicketCustomFieldService ticketCustomFieldService;
        private readonly IThemeService themeService;
        private readonly IDialogServiceEx dialogService;
        /// <summary>
        /// Parsed custom field nodes kept next to CustomFieldsNodes. ProcessCustomFields replaces
        /// the list, Validate checks each node's Valid flag, and BeforeValidation composes values
        /// from it.
        /// </summary>
        private List<CustomFieldNode> customFieldNodes = new List<CustomFieldNode>();

        /// <summary>
        /// Proxies Item.Name; while Item is null the setter does nothing and raises no change.
        /// </summary>
        public string TicketTitle
        {
            get { return Item?.Name; }
            set { if (Item != null) { Item.Name = value; RaisePropertyChanged(); } }
        }

        public string Keywords
        {
            get { return Item?.Keywords; }
            set { if (Item != null) { Item.Keywords = value; RaisePropertyChanged(); } }
        }

        /// <summary>
        /// These lists stay null until OnNavigatedTo has loaded the helpdesk settings; each load
        /// assigns new collections and raises their names by hand.
        /// </summary>
        public ObservableCollection<TicketCategory> Categories { get; private set; }
        public ObservableCollection<TicketStatus> TicketStates { get; private set; }
        public ObservableCollection<BusinessImpact> BusinessImpacts { get; private set; }
        public ObservableCollection<TicketPriority> Priorities { get; private set; }
        public ObservableCollection<TicketResolution> Resolutions { get; private set; }
        /// <summary>
        /// ProcessCustomFields swaps in a new collection rather than mutating this one, so the view
        /// refreshes only through the change notification it raises.
        /// </summary>
        public ObservableCollection<NodeViewModel> CustomFieldsNodes { get; private set; } = new ObservableCollection<NodeViewModel>();

        /// <summary>
        /// Each read builds a new context around whatever Item holds at that moment.
        /// </summary>
        protected override SelectContexts InternalSelectContext => new SelectContexts(Item, Logger);
        protected override DeleteContexts InternalDeleteContext => new DeleteContexts(Item, Logger);
        protected override ScanContexts InternalScanContext => new ScanContexts(Item);

        /// <summary>
        /// Set only by UpdateDescriptionPreviewText, which also raises its change.
        /// </summary>
        public string DescriptionPreviewText { get; private set; }

        public ICommand SelectAssigneeCommand { get; }
        public ICommand SelectRequesterCommand { get; }

        public DelegateCommand OpenDescriptionEditCommand { get; }

        public NewTicketPageViewModel(
            INavigationService navigationService
            , DetailsViewModelOptions<TicketInfo, Ticket> options
            , IEventAggregator eventAggregator
            , IAcmpSettingsProvider settingsProvider
            , IPermissions permissions
            , IBasePropertyValidator propertyValidator
            , IHelpdeskSettings helpdeskSettings
            , IConnectionSettings connectionSettings
            , IAcmpSchemaService schemaService
            , ITicketCustomFieldService ticketCustomFieldService
            , IThemeService themeService
            , IDialogServiceEx dialogService
        ) : base(
            navigationService,
            options,
            eventAggregator,
            settingsProvider,
            propertyValidator,
            permissions,
            schemaService
        )
        {
            this.helpdeskSettings = helpdeskSettings;
            this.connectionSettings = connectionSettings;
            this.ticketCustomFieldService = ticketCustomFieldService;
            this.themeService = themeService;
            this.dialogService = dialogService;

            // TITLE
            var titlePropertyPredicate = schemaService
                .GetSchema<SaveTicketsSchema>("SaveTicket_V3")
                ?.GetApiSchemaElement<string>("Title")
                ?.GetValidationPredicate();

            // The schema lookup can yield null, and then the schema check is treated as passed; the
            // schema check passing is not enough, because an empty title still returns the
            // mandatory message.
            propertyValidator.Register(nameof(TicketTitle), (value) =>
            {
                var validation = titlePropertyPredicate?.Invoke((string)value) ?? SchemaErrorCode.Ok;

                if (validation == SchemaErrorCode.Ok)
                {
                    // Tests Item.Name rather than the passed value, so it reflects the title
                    // already stored on the ticket.
                    if (String.IsNullOrEmpty(Item?.Name))
                    {
                        return TextResources.Schema_Mandatory;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return validation.ToLocalizedString();
                }
            });

            // KEYWORDS
            var keywordsPropertyPredicate = schemaService
                .GetSchema<SaveTicketsSchema>("SaveTicket_V3")
                ?.GetApiSchemaElement<string>(nameof(Ticket.Keywords))
                ?.GetValidationPredicate();

            // Schema check for keywords; like the title check, a missing schema element counts as
            // passing.
            propertyValidator.Register(nameof(Keywords), (value) =>
            {
                var validation = keywordsPropertyPredicate?.Invoke((string)value) ?? SchemaErrorCode.Ok;

                if (validation == SchemaErrorCode.Ok)
                {
                    return null;
                }
                else
                {
                    return validation.ToLocalizedString();
                }
            });

            // A second validator under the same name, for the mandatory-keywords setting; it reads
            // the Keywords property, not the passed value.
            propertyValidator.Register(nameof(Keywords), (value) =>
            {
                if(helpdeskSettings.IsTicketKeywordsMandatory && String.IsNullOrEmpty(Keywords))
                    return TextResources.Error_NoEmptyKeywords;

                return null;
            });


            // The context is passed to the picker under "SelectContext" so the picker can raise
            // Handled. RaiseAll unsubscribes itself on the first raise, so a later raise does not
            // refresh again. RaisePropertyChanged(null) refreshes every binding so the chosen
            // assignee shows. The command is enabled only while idle.
            SelectAssigneeCommand = new DelegateCommand<SelectContext>(async (context) =>
            {
                void RaiseAll()
                {
                    RaisePropertyChanged(null);
                    context.Handled -= RaiseAll;
                }

                context.Handled += RaiseAll;
                await NavigateAsync(context.NavigationDestination,
                    context.Parameters.Concat(
                    new[] {
                         ("SelectContext", (object)context)
                    }).ToArray()
                );
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            // Same flow as SelectAssigneeCommand, used for the requester.
            SelectRequesterCommand = new DelegateCommand<SelectContext>(async (context) =>
            {
                void RaiseAll()
                {
                    RaisePropertyChanged(null);
                    context.Handled -= RaiseAll;
                }

                context.Handled += RaiseAll;
                await NavigateAsync(context.NavigationDestination,
                    context.Parameters.Concat(
                    new[] {
                         ("SelectContext", (object)context)
                    }).ToArray()
                );
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            // Opens the editor with the current HTML and attachments; a null list is sent as an
            // empty one. The edited result comes back through OnNavigatedTo under
            // "HtmlDescription". CanExecute also needs Item, but only IsIdle is observed, so each
            // place that sets Item calls RaiseCanExecuteChanged.
            OpenDescriptionEditCommand = new DelegateCommand(async () =>
           {
               await NavigateAsync("HtmlEditorAsOk", new (string, object)[] {
                    ("HtmlDescription", Item.HtmlDescription),
                    ("NewAttachments", Item.NewAttachments ?? new List<TicketAttachmentInfo>()),
                    ("Title", TextResources.EditDescription),
                    ("EditHtml", true)
               });
           }, () => ActivityState.IsIdle && Item != null).ObservesProperty(() => ActivityState.IsIdle);
        }
        /// <summary>
        /// Fills defaults from the collections that OnNavigatedTo loads. It needs at least one
        /// non-closed state, at least two priorities (the second is picked), and at least one
        /// resolution when none is marked default.
        /// </summary>
        protected override async Task OnNew()
        {
            Title = TextResources.NewTicket;
            Item.State = TicketStates[0];
            Item.Resolution = Resolutions.FirstOrDefault(x => x.IsDefaultResolution) ?? Resolutions[0];
            Item.Priority = Priorities[1];

            (var errorCode, var userList) = await SearchHandlerProvider.GetSearchHandler<AssigneeInfo, TextSearchCriteria>()
                .Search(new TextSearchCriteria { Text = connectionSettings.LastUsedUserName });
            if (errorCode.IsSuccessful)
            {
                var currentUser = userList
                   .FirstOrDefault(u => string.Equals(u.Name, connectionSettings.LastUsedUserName, StringComparison.OrdinalIgnoreCase));
                if (currentUser != null)
                {
                    Item.Assignee = currentUser;
                }
            }
            RaisePropertyChanged(null);

            OpenDescriptionEditCommand.RaiseCanExecuteChanged();
            // Turns each configured field id into an empty value so that a node is built for every
            // selected custom field.
            ProcessCustomFields(helpdeskSettings.SelectedTicketFields.Select(x => new CustomFieldValue { FieldId = x }));
            await base.OnNew();
        }

        protected override async Task OnEdit()
        {
            Title = TextResources.EditTicket;
            await base.OnEdit();
        }

        /// <summary>
        /// Builds nodes for the given values while the page shows busy. Each result may add a node,
        /// report an error, or both. An error, meaning either part of the pair is non-null, is
        /// logged and shows a dialog for that result. The finished list and collection are swapped
        /// in together at the end.
        /// </summary>
        internal void ProcessCustomFields(IEnumerable<CustomFieldValue> customFields)
        {
            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock())
            {
                customFieldNodes.Clear();
                List<CustomFieldNode> list = new List<CustomFieldNode>();
                ObservableCollection<NodeViewModel> nodeViewModels = new ObservableCollection<NodeViewModel>();
                var parsingResults = ticketCustomFieldService.CreateNodes(customFields, helpdeskSettings, false, true, ScanCommand);
                foreach (var result in parsingResults)
                {
                    if (result.ParsedNodes != null)
                        list.Add(result.ParsedNodes);

                    // A result can carry a node and an error at once; its node has already been
                    // kept above.
                    if (result.Error.Item1 != null || result.Error.Item2 != null)
                    {
                        Logger.LogError($"Custom Field Path: '{result.Error.Item1}'\n Custom Field Value: '{result.Error.Item2}'");
                        ShowDialog(TextResources.NotAllFieldsFormatValid);
                    }
                }
                foreach (var node in list.Select(x => x.Node))
                    nodeViewModels.Add(node);

                customFieldNodes = list;
                CustomFieldsNodes = nodeViewModels;
                RaisePropertyChanged(null);
            }
        }

        /// <summary>
        /// fromUploadDialog is set right before an upload dialog opens, so returning from that
        /// dialog skips all loading here and only resets the flag.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (fromUploadDialog)
            {
                fromUploadDialog = false;
                return;
            }
            // Without the add right for tickets, the page leaves before anything is loaded and the
            // dialog is shown afterwards.
            if (!RightGuard.Check(RightIds.AddRights[typeof(Ticket)]))
            {
                await NavigationService.GoBackAsync();
                ShowDialog(TextResources.NoRight, TextResources.Error, TextResources.OK);
                return;
            }

            // Return from the HTML editor. The description is replaced, but the returned
            // attachments are appended to any already pending; the list is created on first use.
            if (parameters.ContainsKey("HtmlDescription"))
            {
                Item.HtmlDescription = parameters["HtmlDescription"].ToString();

                // A value that is not a list of attachments becomes null here, and then nothing is
                // appended.
                var items = parameters["NewAttachments"] as IList<TicketAttachmentInfo>;

                if (items != null && items.Any())
                {
                    if (Item.NewAttachments == null)
                        Item.NewAttachments = new List<TicketAttachmentInfo>();

                    Item.NewAttachments.AddRange(items);
                }

                UpdateDescriptionPreviewText();
            }

            if (parameters.ContainsKey("PlaintextDescription"))
            {
                Item.PlainDescription = parameters["PlaintextDescription"].ToString();
            }

            // Kept so that OnNavigatedFrom can hand the query back.
            if (parameters.TryGetValue("Query", out QueryDataInfo query))
            {
                comeFromQuery = query;
            }

            if (parameters.TryGetValue("NavigatedFromDashboard", out bool navigatedFromDashboard))
            {
                this.navigatedFromDashboard = navigatedFromDashboard;
            }

            using (ActivityState.BusyBlock())
            {
                // The await resumes on the calling UI thread, so the collection assignments and
                // property change notifications below run there.
                var error = await helpdeskSettings.LoadAsync();

                // When loading fails the method returns before any collection is set, so the lists
                // stay as they were.
                if (error.IsError)
                {
                    ShowDialog(error.ToLocalizedString(), TextResources.Error, TextResources.OK);
                    await NavigationService.GoBackAsync();
                    return;
                }
            }

            Categories = new ObservableCollection<TicketCategory>(helpdeskSettings.Categories);
            Resolutions = new ObservableCollection<TicketResolution>(helpdeskSettings.Resolutions);
            BusinessImpacts = new ObservableCollection<BusinessImpact>(helpdeskSettings.Impacts);
            Priorities = new ObservableCollection<TicketPriority>(helpdeskSettings.Priorities);
            // Closed states are left out, so a new ticket cannot start in a closed state.
            TicketStates = new ObservableCollection<TicketStatus>(helpdeskSettings.States.Where(x => x.Id != TicketStatus.TicketClosedId).ToList());

            RaisePropertyChanged(nameof(Categories));
            RaisePropertyChanged(nameof(Resolutions));
            RaisePropertyChanged(nameof(BusinessImpacts));
            RaisePropertyChanged(nameof(Priorities));
            RaisePropertyChanged(nameof(TicketStates));

            RaisePropertyChanged(nameof(Item));

            // Runs after the collections are filled and raised, so base handling and OnNew find
            // them ready.
            base.OnNavigatedTo(parameters);

            // A ticket passed as "Item" replaces the edited item, for example to create a new
            // ticket from an existing one.
            if (parameters.ContainsKey("Item"))
                await SetFromItem((Ticket)parameters["Item"]);
        }
        /// <summary>
        /// Swaps in the given ticket on the main thread, refreshes every binding and the
        /// description command, then runs OnDetailsLoaded to rebuild the preview and the custom
        /// fields from that ticket.
        /// </summary>
        async Task SetFromItem(Ticket item)
        {
            using (ActivityState.BusyBlock())
            {

                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    Title = TextResources.NewTicket;
                    Item = item;

                    RaisePropertyChanged(null);

                    this.OpenDescriptionEditCommand.RaiseCanExecuteChanged();

                    await OnDetailsLoaded();
                });


            }
        }

        private void UpdateDescriptionPreviewText()
        {
            // (?s) lets the dot cross line breaks, and the lazy +? removes each HTML comment on
            // its own, so "a<!--x-->b<!--y-->c" becomes "abc" instead of "ac".
            DescriptionPreviewText = HtmlHelper.CleanUpHtmlForLabel(System.Text.RegularExpressions.Regex.Replace(Item.HtmlDescription, @"<!--(?s).+?-->", string.Empty));
            // The text colour is black for the light theme and white for any other theme.
            DescriptionPreviewText = HtmlHelper.AdjustColorByTheme(DescriptionPreviewText, themeService.CurrentTheme == Services.Themes.Light ? "#000000" : "#ffffff");

            RaisePropertyChanged(nameof(DescriptionPreviewText));
        }

        /// <summary>
        /// Repeats the mandatory-keywords rule with a dialog. Invalid custom fields switch to tab
        /// index 2 and call OnError before failing. Base validation runs only when both checks
        /// pass.
        /// </summary>
        protected override bool Validate()
        {
            if (helpdeskSettings.IsTicketKeywordsMandatory && String.IsNullOrEmpty(Keywords))
            {
                ShowDialog(TextResources.Error_NoEmptyKeywords, TextResources.Error, TextResources.OK);
                return false;
            }
            if (customFieldNodes.Any(x => !x.Node.Valid))
            {
                ShowDialog(TextResources.NotAllCustomFieldsValid, TextResources.CoustomFieldsInvalid, TextResources.OK);
                SelectedTab = 2;
                OnError();
                return false;
            }
            return base.Validate();
        }

        /// <summary>
        /// Adds the remembered query to the outgoing parameters so that the page navigated to gets
        /// it back.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            if (parameters == null)
                parameters = new NavigationParameters();

            parameters.Add("Query", comeFromQuery);
        }

        QueryDataInfo comeFromQuery;
        bool navigatedFromDashboard;
        bool fromUploadDialog;

        /// <summary>
        /// Rebuilds the preview and the custom field nodes from the loaded item's stored values.
        /// Item must be set and carry an HTML description by this point.
        /// </summary>
        protected override async Task OnDetailsLoaded()
        {
            UpdateDescriptionPreviewText();
            OpenDescriptionEditCommand.RaiseCanExecuteChanged();
            ProcessCustomFields(Item.CustomFieldValues);

            await base.OnDetailsLoaded();
        }

        /// <summary>
        /// Base checks must pass first. Only when the runtime type is exactly
        /// EditTicketPageViewModel are pending attachments uploaded before saving, and the upload
        /// result decides whether the save goes on.
        /// </summary>
        protected override async Task<bool> BeforeSave()
        {
            if (! await base.BeforeSave())
            {
                return false;
            }
            if (this.GetType() == typeof(EditTicketPageViewModel))
            {
                fromUploadDialog = true;
                return await HDAttachmentHelper.UploadWithDialog(Logger, AcmpService, dialogService, Item.Id, Item.NewAttachments);
            }
            return true;
        }

        /// <summary>
        /// Only when the runtime type is exactly NewTicketPageViewModel are attachments uploaded
        /// here, after the save, using the saved Item.Id.
        /// </summary>
        protected override async Task AfterSaveNavigation()
        {
            if (this.GetType() == typeof(NewTicketPageViewModel))
            {
                fromUploadDialog = true;
                await HDAttachmentHelper.UploadWithDialog(Logger, AcmpService, dialogService, Item.Id, Item.NewAttachments);
            }
            // Pending attachments are cleared so a later save does not upload them again.
            Item.NewAttachments = null;
            Logger.LogMessage($"Navigating to new Ticket ID '{Item?.Id}' with last Navigation Stack Element popped");
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                // The "../" prefix replaces this page with the ticket details in the navigation
                // stack, so going back does not return to the create form.
                await NavigateAsync
                (
                    "../TicketDetails",
                    (nameof(Item.Id), Item.Id)
                );
            });
        }

        protected override Task BeforeValidation()
        {
            // Writes the current node values into Item so that validation and save see what the
            // user entered.
            Item.CustomFieldValues = ticketCustomFieldService.ComposeValues(customFieldNodes);
            return Task.CompletedTask;
        }
    }
}
