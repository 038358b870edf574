/*
 * View model for closing a ticket. It receives a Ticket, a TicketComment or a TicketWorkingTime
 * through the "Item" navigation parameter, and it checks assignee, comment, resolution and working
 * time with rules registered on the property validator. It then builds a TCloseTicketRequest_V1
 * and publishes it through AcmpService. The comment and the working time are edited on other pages
 * reached with NavigateAsync, and their results come back into OnNavigatedTo. On save, new
 * attachments are uploaded first inside a progress dialog whose last step sends the close request;
 * without attachments the request is sent directly. The page goes back only on success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using TicketWorkingTime = Garmedor.Acmp.Data.TicketWorkingTime;
using TicketCategory = Garmedor.Acmp.Data.TicketCategory;
using ErrorCode = Garmedor.Acmp.Data.ErrorCode;
using TCloseTicketResponse_V1 = Garmedor.Acmp.PublicApi.Messages.TCloseTicketResponse_V1;
using TCloseTicketRequest_V1 = Garmedor.Acmp.PublicApi.Messages.TCloseTicketRequest_V1;
using Garmedor.Acmp.App.Libs.Extensions;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class CloseTicketPageViewModel : BaseViewModel, IDataErrorInfo
    {
        private readonly IHelpdeskSettings helpdeskSettings;
        private readonly IDialogServiceEx dialogService;

        /// <summary>
        /// Set to true when a save goes through the attachment upload dialog, and cleared on the
        /// next OnNavigatedTo.
        /// </summary>
        private Boolean fromUploadDialog;

        private TicketWorkingTime workingTime;

        private String plainCommentText;

        public IBasePropertyValidator PropertyValidator { get; }

        public String Error => String.Empty;


        /// <summary>
        /// Per-property errors come from the rules registered in the constructor; Error is always
        /// empty, so there is no object-level error.
        /// </summary>
        String IDataErrorInfo.this[String columnName] =>
            PropertyValidator.GetErrorMessage(this, columnName);

        public Ticket Item { get; private set; }

        public TicketsListViewModel<TicketLinksSearchCriteria> TicketsList { get; set; }

        /// <summary>
        /// Reads and writes go straight to Item, so the getter yields null until a ticket has
        /// arrived.
        /// </summary>
        public AssigneeInfo Assignee
        {
            get => Item?.Assignee;
            set
            {
                Item.Assignee = value;
                RaisePropertyChanged(nameof(Assignee));
            }
        }

        public TicketResolution Resolution
        {
            get => Item?.Resolution;
            set
            {
                Item.Resolution = value;
                RaisePropertyChanged(nameof(Resolution));
            }
        }

        public TicketWorkingTime WorkingTime
        {
            get => workingTime;
            set
            {
                workingTime = value;
                RaisePropertyChanged(nameof(WorkingTime));
            }
        }

        public String PlainCommentText
        {
            get => plainCommentText;
            set => SetProperty(ref plainCommentText, value);
        }

        /// <summary>
        /// The defaults differ when no settings are available: time tracking counts as off, but
        /// resolutions count as enabled.
        /// </summary>
        public Boolean IsTimeTrackingEnabled => helpdeskSettings?.TimeTrackingEnabled ?? false;

        
        public Boolean CanSetResolution => helpdeskSettings?.EnableResolution ?? true;
        
        public ObservableCollection<TicketCategory> Categories { get; private set; }
        public ObservableCollection<TicketResolution> Resolutions { get; private set; }

        /// <summary>
        /// Starts as an empty comment and is replaced by the instance the comment editor page hands
        /// back.
        /// </summary>
        public TicketComment TicketComment { get; private set; } = new TicketComment();

        /// <summary>
        /// Each read builds new contexts bound to the current Item, so raising PropertyChanged for
        /// these after Item changes gives the view contexts for the new ticket.
        /// </summary>
        public SelectContexts SelectContexts => new SelectContexts(Item, Logger);
        public DeleteContexts DeleteContexts => new DeleteContexts(Item, Logger);

        public ICommand SelectAssigneeCommand { get; }

        public ICommand DeleteCommand { get; }

        public ICommand EditComment { get; }

        public ICommand SaveCommand { get; }

        public ICommand EditWorkingTimeCommand { get; }

        public CloseTicketPageViewModel(INavigationService navigationService,
                                 BaseViewModelOptions options,
                                 IHardwareNavigation hardwareNavigation,
                                 IBasePropertyValidator propertyValidator,
                                 BaseListDataViewModelOptions<TicketInfo, Ticket, TicketLinksSearchCriteria> ticketOptions,
                                 IHelpdeskSettings helpdeskSettings,
                                 IDialogServiceEx dialogService)
            : base(navigationService, options)
        {
            PropertyValidator = propertyValidator;
            this.helpdeskSettings = helpdeskSettings;
            this.dialogService = dialogService;

            // SaveCommand, EditWorkingTimeCommand and SelectAssigneeCommand are enabled only while
            // ActivityState is idle.
            SaveCommand = new DelegateCommand(async () => await ExecuteSaveCommand()).ObservesCanExecute(() => ActivityState.IsIdle);

            EditWorkingTimeCommand = new DelegateCommand(async () => await ExecuteEditWorkingTime()).ObservesCanExecute(() => ActivityState.IsIdle);

            // Subscribes a one-shot handler to context.Handled, then navigates to the context's
            // destination with its own parameters plus the context itself under the key
            // "SelectContext".
            SelectAssigneeCommand = new DelegateCommand<SelectContext>(async context =>
            {
                Action handled = null;
                // The handler is declared first as null so the lambda can refer to itself and
                // unsubscribe after one call, after it has refreshed every binding.
                handled = () =>
                {
                    RaisePropertyChanged(null);
                    context.Handled -= handled;
                };
                context.Handled += handled;

                await NavigateAsync(context.NavigationDestination,
                    context.Parameters.Concat(new (String, Object)[]
                    {
                        (nameof(SelectContext), context)
                    }).ToArray());
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            // The linked-ticket list reads Item.Id lazily through the criteria factory, so Item
            // must be set before InitializeCommand runs; OnNavigatedTo keeps that order.
            // Multi-select lets the user pick linked tickets that are closed together through
            // CloseLinkedTicketIds.
            TicketsList = new TicketsListViewModel<TicketLinksSearchCriteria>(navigationService,
                                                                              hardwareNavigation,
                                                                              ActivityState,
                                                                              ticketOptions,
                                                                              () => new TicketLinksSearchCriteria
                                                                              {
                                                                                  TicketId = Item.Id
                                                                              })
            {
                IsMultiSelect = true
            };

            // Runs the context's action, for example clearing the assignee through DeleteContexts,
            // then raises PropertyChanged with null so every binding re-reads.
            DeleteCommand = new DelegateCommand<DeleteContext>(context =>
            {
                context.Handle();
                RaisePropertyChanged(null);
            });

            EditComment = new DelegateCommand(async () => await ExecuteEditComment());

            // This gives an error only once a ticket is loaded and it has no assignee.
            PropertyValidator.Register(nameof(Assignee), o =>
            {
                if (Item != null && Assignee == null)
                {
                    return TextResources.Error_NoEmptyAssignee;
                }

                return null;
            });

            // This applies only when NeedCommentToClose is set. It checks PlainCommentText, which
            // comes from the editor's "PlaintextDescription" parameter, not
            // TicketComment.CommentText.
            PropertyValidator.Register(nameof(TicketComment), o =>
            {
                if (this.helpdeskSettings?.NeedCommentToClose ?? false)
                {
                    if (TicketComment == null || String.IsNullOrEmpty(PlainCommentText))

                    {
                        return TextResources.Error_NoEmptyComment;
                    }
                }

                return null;
            });
            
            
            // This gives an error when resolutions are enabled, a ticket is loaded, and the chosen
            // resolution's Id equals that of TicketResolution.NoResolution.
            PropertyValidator.Register(nameof(Resolution), o =>
            {
                if(CanSetResolution && Item != null)
                {
                    if(Resolution?.Id == TicketResolution.NoResolution?.Id)
                    {
                        return TextResources.NoResolutionSet;
                    }
                }

                return null;
            });

            
            // With time tracking off, neither check runs. With it on, a missing entry is an error
            // only if TimeFrameRequiredToCloseTicket is set, and any given entry with Duration 0
            // is rejected.
            PropertyValidator.Register(nameof(WorkingTime), o =>
            {
                if(helpdeskSettings.TimeTrackingEnabled)
                {
                    if(helpdeskSettings.TimeFrameRequiredToCloseTicket && WorkingTime == null)
                        return TextResources.MustProvideWorkingTime;

                    if(WorkingTime != null && WorkingTime.Duration == 0)
                        return TextResources.WorkingTimeDurationCantBeZero;
                }

                return null;
            });
        }


        /// <summary>
        /// Opens "NewWorkingTimes" with the current entry; the edited entry returns through
        /// OnNavigatedTo as a TicketWorkingTime. The busy block lasts for the navigation await.
        /// </summary>
        async Task ExecuteEditWorkingTime()
        {
            using var __ = Logger.TrackMethod();

            if(ActivityState.IsBusy)

                return;

            using var _ = ActivityState.BusyBlock();

            await NavigateAsync("NewWorkingTimes", ("Item", WorkingTime));
        }

        /// <summary>
        /// Validates, prepares the comment, sends the close (through the upload dialog when there
        /// are new attachments), and goes back on success. The early return skips this when busy or
        /// when no ticket is loaded.
        /// </summary>
        async Task ExecuteSaveCommand()
        {
            using var __ = Logger.TrackMethod();

            if (ActivityState.IsBusy || Item == null)

                return;

            var success = false;

            using (ActivityState.BusyBlock())
            {
                // On failure, the collected messages are shown in one dialog and the busy block is
                // released by the using.
                if (!PropertyValidator.Validate(this))
                {
                    ShowDialog(PropertyValidator.GetErrorMessage(this),
                               TextResources.MandatoryFieldsNotFilled_Title);

                    return;
                }

                // SendCloseTicket adds to and searches this list, so it must exist before either
                // path runs.
                if (TicketComment.AttachmentLinks == null)
                    TicketComment.AttachmentLinks = new List<TicketAttachmentInfo>();

                // A comment is sent only when its CommentText is non-empty; an empty text means no
                // comment and no attachment clean-up.
                var comment = String.IsNullOrEmpty(TicketComment.CommentText) ? null : TicketComment;

                if (comment != null)
                    HdEmbeddedImageHelper.RemoveUnreferencedAttachments(AcmpService,
                                                                        Logger,
                                                                        comment.CommentText,
                                                                        comment.AttachmentLinks,
                                                                        comment.NewTicketAttachments);

                // The ProgressItem runs SendCloseTicket as the dialog's final step, reporting 0.5
                // before the request and 1 after it. The dialog's result becomes success.
                if (TicketComment.NewTicketAttachments?.Any() == true)
                {
                    fromUploadDialog = true;

                    success = await HDAttachmentHelper.UploadWithDialog(Logger,
                                                                        AcmpService,
                                                                        dialogService,
                                                                        Item.Id,
                                                                        TicketComment.NewTicketAttachments,
                                                                        new ProgressItem(TextResources.CloseTicket, async i =>
                                                                        {
                                                                            i.Progress = 0.5;

                                                                            var result = await SendCloseTicket();

                                                                            i.Progress = 1;

                                                                            return result;
                                                                        }));
                }
                else
                    success = await SendCloseTicket();
            }

            if(success)
            {
                // The linked-ticket list leaves its multi-select with the page, so that it no
                // longer takes the back key.
                TicketsList.IsMultiSelect = false;
                // On failure the page stays open, because SendCloseTicket has already shown the
                // error dialog.
                await NavigationService.GoBackAsync();
            }
        }

        /// <summary>
        /// Publishes the close request and returns false on any error code, after showing a
        /// localized message.
        /// </summary>
        async Task<Boolean> SendCloseTicket()
        {
            if (TicketComment.NewTicketAttachments != null)
            {
                // Merges new attachments into AttachmentLinks by Id, skipping those already
                // linked, so a repeated save does not add duplicates.
                foreach (var attachment in TicketComment.NewTicketAttachments)
                {
                    if (!TicketComment.AttachmentLinks.Any(a => attachment.Id == a.Id))
                        TicketComment.AttachmentLinks.Add(attachment);
                }
            }

            // Comment is null when CommentText is empty, as in ExecuteSaveCommand. Each selected
            // linked ticket's Id is cast to AcmpGuid and sent as a string.
            var request = new TCloseTicketRequest_V1
            {
                TicketId = (AcmpGuid) Item.Id,
                Assignee = (TAssigneeInfo_V1) Assignee,
                CategoryId = (AcmpGuid) Item.Category?.Id,
                Comment = (TTicketComment_V3) (String.IsNullOrEmpty(TicketComment.CommentText)
                                                   ? null
                                                   : TicketComment),
                CloseLinkedTicketIds = TicketsList.SelectedItems.Select(t => ((AcmpGuid) ((TicketInfo) t).Id).ToString()).ToList(),
                WorkingTime = (TTicketWorkingTime_V1) WorkingTime
            };

            // The comment text in the request has its embedded image references rewritten against
            // both attachment lists before sending.
            if (request.Comment?.CommentText != null)
            {
                request.Comment.CommentText = HdEmbeddedImageHelper.ReplaceAppSyntaxWithAcmpSyntax(Logger,
                                                                                                   request.Comment.CommentText,
                                                                                                   TicketComment.AttachmentLinks,
                                                                                                   TicketComment.NewTicketAttachments);
            }

            // ResolutionId stays unset when resolutions are disabled.
            if (CanSetResolution)
            {
                request.ResolutionId = (AcmpGuid)Resolution?.Id;
            }

            var result = await AcmpService.PublishAsync<TCloseTicketResponse_V1>(request);

            // Uses the server's AcmpErrorCode when a valid response arrived, otherwise the code
            // the app produced itself, for example on a failed connection.
            var ac = result.IsValidResponse ? (ErrorCode)result.Response.AcmpErrorCode : result.AppErrorCode;

            if (ac.IsError)
            {
                Logger.LogError($"Closing ticket failed. ResultCode: {(Int32) ac}");

                // As object, so the switch matches the code's type instead of its int value.
                switch ((object)ac)
                {
                    // Each error kind has its own ToLocalizedString, so the message text depends
                    // on which type matched.
                    case AppErrorCode appErrorCode:
                        ShowDialog(appErrorCode.ToLocalizedString(), TextResources.Error);
                        break;

                    case AcmpResultCode acmpErrorCode:
                        ShowDialog(acmpErrorCode.ToLocalizedString(), TextResources.Error);
                        break;
                }

                return false;
            }

            return true;
        }



        /// <summary>
        /// Opens "EditCloseTicketComment" with the current comment; the editor sends back a
        /// TicketComment plus its plain text as "PlaintextDescription".
        /// </summary>
        async Task ExecuteEditComment()
        {
            using var _ = Logger.TrackMethod();

            if (ActivityState.IsBusy)
                return;

            using var __ = ActivityState.BusyBlock();

            await NavigateAsync("EditCloseTicketComment", ("Item", TicketComment));
        }


        /// <summary>
        /// Sorts the returned "Item" by type: a ticket to close, an edited comment, or an edited
        /// working time. It then reloads the lists, refreshes bindings and reinitializes the
        /// linked-ticket list.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (fromUploadDialog)
                fromUploadDialog = false;

            if (parameters.ContainsKey("Item") && parameters.TryGetValue("Item", out Object item))
            {
                if (item is Ticket ticket)
                {
                    Item = ticket;

                    // The contact's email becomes the public recipient only when recipient, CC and
                    // BCC are all empty, so an edited address list is kept. For example, "x@y"
                    // becomes "x@y;".
                    if(String.IsNullOrEmpty(TicketComment?.PublicRecipient) && String.IsNullOrEmpty(TicketComment?.PublicCC) && String.IsNullOrEmpty(TicketComment?.PublicBCC))
                        if (!String.IsNullOrEmpty(Item?.Contact?.Email) && TicketComment != null)

                            TicketComment.PublicRecipient = $"{Item.Contact.Email};".TrimStart(';');
                }
                else if (item is TicketComment ticketComment)
                {
                    TicketComment = ticketComment;

                    // The comment editor returns its plain text alongside the comment, and the
                    // comment rule checks that text.
                    PlainCommentText = parameters["PlaintextDescription"].ToString();
                }
                else if(item is TicketWorkingTime ticketWorkingTime)
                {
                    // Clearing first makes bindings pass through null before getting the returned
                    // entry, even when it is the same instance.
                    WorkingTime = null;
                    WorkingTime = ticketWorkingTime;
                }
            }
            else
            {
                // Arriving without an item and with no ticket loaded leaves nothing to close, so
                // the page reports "not found" and goes back.
                if (Item == null)
                {
                    ShowDialog(TextResources.AcmpResultCode_ErrorElementNotFound, TextResources.Error);

                    await NavigationService.GoBackAsync();
                    return;
                }
            }

            // Categories and resolutions are rebuilt from the settings on every navigation,
            // including returns from the editor pages.
            Categories = new ObservableCollection<TicketCategory>(helpdeskSettings.Categories);
            Resolutions = new ObservableCollection<TicketResolution>(helpdeskSettings.Resolutions);

            RaisePropertyChanged(nameof(Categories));
            RaisePropertyChanged(nameof(Resolutions));
            RaisePropertyChanged(nameof(Item));
            RaisePropertyChanged(nameof(TicketComment));
            RaisePropertyChanged(nameof(Assignee));
            RaisePropertyChanged(nameof(Resolution));
            RaisePropertyChanged(nameof(SelectContexts));
            RaisePropertyChanged(nameof(DeleteContexts));
            RaisePropertyChanged(nameof(CanSetResolution));
            RaisePropertyChanged(nameof(WorkingTime));
            RaisePropertyChanged(nameof(IsTimeTrackingEnabled));

            // Runs after Item is set, because the list's search criteria read Item.Id.
            TicketsList.InitializeCommand.Execute(null);

            base.OnNavigatedTo(parameters);
        }
    }
}
