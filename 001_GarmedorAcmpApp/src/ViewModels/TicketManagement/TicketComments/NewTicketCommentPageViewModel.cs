/*
 * Runs the page for writing a new ticket comment. It exposes the item's public recipient, CC, BCC
 * and public flag as bindable properties, checks the address fields and the working time, and
 * sends the user to the text module, contact, attachment and working time pages. The HTML editor's
 * text is not bound; UpdateContentPropertyCommand copies it into HtmlContent, and
 * UpdateCommentText then stores it in the item. This happens before each navigation away and
 * before validation. OnNavigatedTo applies whatever the other page sent back and reloads the
 * editor from Item.CommentText. The save hooks ask about a missing working time, reject empty
 * comments, remove unreferenced attachments and upload new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Input;
using static Garmedor.Acmp.App.Controls.HtmlEditor;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Utility;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Microsoft.Extensions.Logging;
using Plugin.Permissions.Abstractions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments
{
    /// <summary>
    /// Represents the View-Model for creating new <see cref="TicketComment"/>s.
    /// </summary>
    public class NewTicketCommentPageViewModel : NewItemPageViewModel<TicketCommentInfo, TicketComment, SelectContexts, DeleteContexts, ScanContexts>
    {
        /// <summary>
        /// Provides access to the helpdesk settings.
        /// </summary>
        private readonly IHelpdeskSettings helpdeskSettings;

        /// <summary>
        /// Service for (modal) dialogs.
        /// </summary>
        private readonly IDialogServiceEx dialogService;

        /// <summary>
        /// The Content of the HTML Editor
        /// <para>The content of the html editor cannot be bound to a property because of an endless loop.</para>
        /// <para>We extract the content property only when we need it in this VM.</para>
        /// </summary>
        public ICommand SetContentCommand { get; set; }
        /// <summary>
        /// Command for inserting Content to the HTML Editor
        /// </summary>
        public ICommand InsertContentCommand { get; set; }
        /// <summary>
        /// Command for updating the <see cref="HtmlContent"/>.
        /// </summary>
        public IAsyncCommand UpdateContentPropertyCommand { get; set; }
        /// <summary>
        /// Opens the text module page. OnNavigatedTo handles a returned "TextModule" parameter by
        /// inserting that module's text into the editor.
        /// </summary>
        public ICommand AddTextModuleCommand { get; }

        /// <summary>
        /// Stores the editor text first and then opens the attachment selection page with the item.
        /// The chosen list comes back as "SelectedItem".
        /// </summary>
        public DelegateCommand SelectAttachmentsCommand { get; }

        /// <summary>
        /// <para>The content of the html editor cannot be bound to a property because of an endless loop.</para>
        /// <para>We extract the content property only when we need it in this VM.</para>
        /// </summary>
        public string HtmlContent { get; set; }

        /// <summary>
        /// The parameter names the item property whose contact should be picked: PublicRecipient,
        /// PublicCC or PublicBCC. Any other string only stores the comment text.
        /// </summary>
        public ICommand AddContactToMailCommand { get; set; }
        public ICommand AttachImageCommand { get; }

        ///<summary>
        ///     Represents the value of the "SendAttachments" Checkbox. Delegates to <see cref="TicketCommentInfo.IsPublic"/>.
        ///</summary>
        public bool SendAttachmentsSelected
        {
            // Reads false while there is no item.
            get => Item?.IsPublic ?? false;
            set
            {
                // Writes are ignored while Item is null. A change notification is raised only when
                // the value actually differs; the To, CC and BCC properties below follow the same
                // pattern.
                if (Item != null && Item.IsPublic != value)
                {
                    Item.IsPublic = value;
                    RaisePropertyChanged();
                }
            }
        }

        ///<summary>
        ///     Represents the value of the "To" field. Delegates to <see cref="TicketCommentInfo.PublicRecipient"/>.
        ///</summary>
        public string To
        {
            get => Item?.PublicRecipient;
            set
            {
                if (Item != null && Item.PublicRecipient != value)
                {
                    Item.PublicRecipient = value;
                    RaisePropertyChanged();
                }
            }
        }

        ///<summary>
        ///     Represents the value of the "CC" field. Delegates to <see cref="TicketCommentInfo.PublicCC"/>.
        ///</summary>
        public string CC
        {
            get => Item?.PublicCC;
            set
            {
                if (Item != null && Item.PublicCC != value)
                {
                    Item.PublicCC = value;
                    RaisePropertyChanged();
                }
            }
        }

        ///<summary>
        ///     Represents the value of the "BCC" field. Delegates to <see cref="TicketCommentInfo.PublicBCC"/>.
        ///</summary>
        public string BCC
        {
            get => Item?.PublicBCC;
            set
            {
                if (Item != null && Item.PublicBCC != value)
                {
                    Item.PublicBCC = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Working time object that was selected.
        /// </summary>
        private TicketWorkingTime workingTime;

        /// <summary>
        /// Unlike the delegating properties, this setter raises a change notification on every
        /// write, even when the same value is written again.
        /// </summary>
        public TicketWorkingTime WorkingTime
        {
            get => workingTime;
            set
            {
                workingTime = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// If this is true, the user has activated time tracking at the settings.
        /// </summary>
        public virtual bool IsTimeTrackingEnabled => helpdeskSettings?.TimeTrackingEnabled ?? false;
        
        public ICommand EditWorkingTimeCommand { get; }

        /// <summary>
        /// Count of Attachments.
        /// </summary>
        public string AttachmentCountString => string.Format(TextResources.SendCommentAndAttachments, Item?.AttachmentLinks?.Count ?? 0);

        /// <summary>
        /// Being expression-bodied, this builds a new context on every read, using the current
        /// Item.
        /// </summary>
        protected override SelectContexts InternalSelectContext =>
            new SelectContexts(Item, DataStoreProvider, Logger, UserDialogs);

        protected override DeleteContexts InternalDeleteContext => new DeleteContexts();

        protected override ScanContexts InternalScanContext => new ScanContexts();

        /// <summary>
        /// BeforeValidation stores the user's answer here and Validate reads it. It keeps its last
        /// value until that dialog is shown again.
        /// </summary>
        private bool shouldSaveWithoutWorkingTime;

        /// <summary>
        /// BeforeSave sets this just before the upload dialog. The next OnNavigatedTo clears it and
        /// returns early, so coming back from the dialog does not run the page setup again.
        /// </summary>
        private bool fromUploadDialog;

        public bool IsSelfService { get; set; }

        public NewTicketCommentPageViewModel(INavigationService navigationService,
            DetailsViewModelOptions<TicketCommentInfo, TicketComment> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService,
            IHelpdeskSettings helpdeskSettings,
            IDialogServiceEx dialogService) : base(
            navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
            this.helpdeskSettings = helpdeskSettings;
            this.dialogService = dialogService;

            AddTextModuleCommand = new DelegateCommand(async () =>
            {
                await NavigationService.NavigateAsync("TextModules");
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            AddContactToMailCommand = new DelegateCommand<string>(ExecuteAddContactToMailCommand)
                .ObservesCanExecute(() => ActivityState.IsIdle);

            SelectAttachmentsCommand = new DelegateCommand(ExecuteSelectAttachmentsCommand)
                .ObservesCanExecute(() => ActivityState.IsIdle);

            EditWorkingTimeCommand = new DelegateCommand(async () =>
            {
                await ExecuteEditWorkingTime();
            }).ObservesCanExecute(() => ActivityState.IsIdle);


            AttachImageCommand = new DelegateCommand(async () =>
                {
                    // Embedding images needs file transfer support from AcmpService and the
                    // SaveTicketAttachments command at version 1. Without both, an error dialog is
                    // shown and nothing is inserted.
                    if (!AcmpService.IsFiletransferSupported() || !CommandVersionService.ContainsCommands(
                        (AcmpCommands.SaveTicketAttachments, 1)))
                    {
                        ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
                        return;
                    }

                    if (Item.NewTicketAttachments == null)
                    {
                        Item.NewTicketAttachments = new List<TicketAttachmentInfo>();
                    }

                    // The helper receives a callback for dialogs, a callback that inserts content
                    // into the editor, and the list that collects new attachments. BeforeSave
                    // uploads that list later.
                    await HDAttachmentHelper.InsertImage(UserDialogs, this.helpdeskSettings, AcmpService, m => ShowDialog(m), c =>
                            InsertContentCommand.Execute(c),
                        Item.NewTicketAttachments);
                })
                .ObservesCanExecute(() => ActivityState.IsIdle);

            // All three address fields use the same rule. The validator passes the value as an
            // object, so it is turned into a string first.
            propertyValidator.Register(nameof(To), value => ValidateEmailString(value?.ToString()));
            propertyValidator.Register(nameof(CC), value => ValidateEmailString(value?.ToString()));
            propertyValidator.Register(nameof(BCC), value => ValidateEmailString(value?.ToString()));
            
            // A missing working time passes this check because Validate deals with it. A zero
            // duration fails only while time tracking is enabled.
            propertyValidator.Register(nameof(WorkingTime), o =>
            {
                if (WorkingTime == null)
                {
                    return null;
                }
                
                // validate WorkingTime
                if (helpdeskSettings.TimeTrackingEnabled && WorkingTime?.Duration == 0)
                {
                    return TextResources.WorkingTimeDurationCantBeZero;
                }

                return null;
            });
        }

        private async void ExecuteSelectAttachmentsCommand()
        {
            // The text is stored first so that the item passed to the next page carries the
            // current editor content.
            await UpdateCommentText();
            await NavigateAsync("SelectTicketAttachments", ("Item", Item));
        }

        /// <summary>
        /// Asks the editor to push its content into HtmlContent and then copies that into
        /// Item.CommentText. Without an item it does nothing.
        /// </summary>
        private async Task UpdateCommentText()
        {
            if (Item == null)
            {
                return;
            }
            await UpdateContentPropertyCommand?.ExecuteAsync();
            Item.CommentText = HtmlContent;
        }

        private string ValidateEmailString(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (value.Contains(':'))
                {
                    return TextResources.InvalidMail;
                }

                foreach (var address in value.ToString().Split(';'))
                {
                    if (!string.IsNullOrEmpty(address.Trim()) && !IsMailValid(address.Trim()))
                    {
                        return TextResources.InvalidMail;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A FormatException while parsing counts as invalid, but other exception types are not
        /// caught. The only caller here passes non-blank text.
        /// </summary>
        private bool IsMailValid(string mail)
        {
            try
            {
                return new MailAddress(mail).Address is { };
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private async void ExecuteAddContactToMailCommand(string source)
        {
            await UpdateCommentText();
            SelectContext context = null;
            // Each property name maps to the static context for that address field. An unknown
            // name leaves the context null, so no navigation happens.
            switch (source)
            {
                case nameof(Item.PublicRecipient):
                    context = SelectContexts.ToContact;
                    break;
                case nameof(Item.PublicCC):
                    context = SelectContexts.CCContact;
                    break;
                case nameof(Item.PublicBCC):
                    context = SelectContexts.BCCContact;
                    break;
            }

            if (context != null)
            {
                Action onHandled = null;
                // The handler is declared first and assigned afterwards so that the lambda can
                // refer to itself. It unsubscribes on its first call, so repeated picks do not
                // pile up handlers on the shared context.
                onHandled = () =>
                {
                    // Needed for the contact select page to be functional even if user cancels the action
                    RaisePropertyChanged(null);
                    context.Handled -= onHandled;
                };
                context.Handled += onHandled;
                // The context's own parameters are passed on, with the context itself appended
                // under "SelectContext".
                await NavigateAsync(context.NavigationDestination, context.Parameters.Concat(new (string, object)[]
                {
                    ("SelectContext", context)
                }).ToArray());
            }
        }
        
        private async Task ExecuteEditWorkingTime()
        {
            using (Logger.TrackMethod())
            {
                // A busy page ignores the call. The busy block below keeps the commands that
                // observe IsIdle disabled while the text is stored and the page navigates.
                if (ActivityState.IsBusy)
                {
                    return;
                }

                using (ActivityState.BusyBlock())
                {
                    await UpdateCommentText();
                    await NavigateAsync("NewWorkingTimes", ("Item", WorkingTime));
                }
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (fromUploadDialog)
            {
                fromUploadDialog = false;
                return;
            }

            // A user without the add right for ticket comments is sent back first and then shown
            // an error.
            if (!RightGuard.Check(RightIds.AddRights[typeof(TicketComment)]))
            {
                await NavigationService.GoBackAsync();
                ShowDialog(TextResources.NoRight, TextResources.Error, TextResources.OK);
                return;
            }

            base.OnNavigatedTo(parameters);
            // A returning text module only inserts its text, with newlines turned into <br/>. The
            // method then returns before the editor would be reloaded, so the inserted text is not
            // overwritten.
            if (parameters.ContainsKey("TextModule"))
            {
                if (parameters["TextModule"] is TicketTextModule module)
                {
                    InsertContentCommand?.Execute(module.Text.Replace("\n", "<br/>"));
                }

                return;
            }

            // The attachment page returns the full selection, which replaces the item's links
            // instead of adding to them.
            if (parameters.TryGetValue("SelectedItem", out List<TicketAttachmentInfo> ticketAttachments))
            {
                Item.AttachmentLinks = ticketAttachments;
                RaisePropertyChanged(nameof(AttachmentCountString));
            }

            if (parameters.TryGetValue("Item", out Ticket ticket) && !parameters.ContainsKey("PreserveState"))
            {
                Item.TicketID = ticket.Id;

                if (!string.IsNullOrEmpty(ticket.Contact?.Email))
                {
                    Item.PublicRecipient = (ticket.Contact.Email + ';').TrimStart(';');
                }
                RaisePropertyChanged(nameof(To));
            }
            else if(parameters.TryGetValue("Item", out TicketWorkingTime workingTime))
            {
                WorkingTime = null;
                WorkingTime = workingTime;
            }

            // A passed HTML description replaces the comment text before the editor is reloaded.
            if (parameters.ContainsKey("HtmlDescription")){
                Item.CommentText = parameters["HtmlDescription"].ToString();
            }

            // Every pass that reaches this line reloads the editor from Item.CommentText. This is
            // why the text is stored before leaving for another page.
            SetContentCommand?.Execute(new Content(Logger, AcmpService, Item?.CommentText));
        }

        protected override async Task BeforeValidation()
        {
            await base.BeforeValidation();
            await UpdateCommentText();

            // The user is asked only when time tracking is enabled, no working time is set and the
            // settings ask for the dialog on new comments.
            if (IsTimeTrackingEnabled && WorkingTime == null &&
                helpdeskSettings.ShowTimeTrackingDialogForNewComments)
            {
                var noWorkingTimeConfirmation = await UserDialogs.ConfirmAsync(TextResources.SaveWithoutWorkingTime,
                    TextResources.WorkingTimeNotSet, TextResources.Yes, TextResources.No);
                
                shouldSaveWithoutWorkingTime = noWorkingTimeConfirmation;
            }
            // The selected working time, null included, is copied onto the item.
            Item.WorkingTime = WorkingTime;
        }

        protected override async Task<bool> BeforeSave()
        {
            // 0) basic scenario checks
            if (!await base.BeforeSave())
            {
                return false;
            }

            // The list must exist because the helpers below work on it and the loop adds to it.
            if (Item.AttachmentLinks == null)
            {
                Item.AttachmentLinks = new List<TicketAttachmentInfo>();
            }

            // 1) prevent dialog reopen
            fromUploadDialog = true;
            // 2) remove not referenced attachments
            HdEmbeddedImageHelper.RemoveUnreferencedAttachments(AcmpService, Logger, Item.CommentText, Item.AttachmentLinks, Item.NewTicketAttachments);
            // 3) upload missing attachments
            var result = await HDAttachmentHelper.UploadWithDialog(Logger, AcmpService, dialogService, Item.TicketID, Item.NewTicketAttachments);

            // New attachments are linked only after a successful upload. A failed upload returns
            // false here.
            if (result && Item.NewTicketAttachments != null)
            {
                foreach (var attachment in Item.NewTicketAttachments)
                {
                    Item.AttachmentLinks.Add(attachment);
                }
            }

            return result;
        }
        
        protected override async Task AfterSaveNavigation()
        {
            NavigationParameters navParameters = new NavigationParameters();
            navParameters.Add("SelectedTab", SelectedTab);
            // The caller receives the selected tab and the item's id under "Added".
            navParameters.Add("Added", Item.Id);
            await NavigationService.GoBackAsync(navParameters);
        }

        protected override bool Validate()
        {
            // A null, empty or bare HTML skeleton with an empty body counts as an empty comment.
            if (string.IsNullOrEmpty(Item.CommentText) || Item.CommentText == "<html><head></head><body></body></html>")
            {
                ShowDialog(TextResources.Error_NoEmptyComment, TextResources.Error, TextResources.OK);
                return false;
            }

            // If the user declined saving without a working time, validation fails with only a
            // debug log entry and no dialog.
            if (IsTimeTrackingEnabled && WorkingTime == null &&
                helpdeskSettings.ShowTimeTrackingDialogForNewComments && !shouldSaveWithoutWorkingTime)
            {
                Logger.LogDebug("User wants to add working time. Failing validation..");
                return false;
            }

            return base.Validate();
        }
    }
}
