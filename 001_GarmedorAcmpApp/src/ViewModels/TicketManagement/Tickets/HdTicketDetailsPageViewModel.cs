/*
 * A view model for the helpdesk ticket details page. The base DetailsViewModel loads the ticket,
 * and after each load OnDetailsLoaded recomputes the derived flags, rebuilds the custom field
 * nodes and refreshes the comment list. Most commands check that the view is idle and that the
 * server offers the needed command version. Some then open an editor page, while reopening a
 * ticket and deleting a resubmission call the server directly and then reload. OnNavigatedTo loads
 * the helpdesk settings and adds optional tabs before calling the base, and a TicketChangedEvent
 * subscription reloads the page when another view reports a change to the same ticket id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services.Dialogs;
using ControlsNodeViewModel = Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels.NodeViewModel;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
	public class HdTicketDetailsPageViewModel
		: DetailsViewModel<TicketInfo, Ticket>
	{
		#region Private Fields
		private readonly IEventAggregator eventAggregator;
		private readonly IThemeService themeService;
		/// <summary>
		/// Kept so the finalizer can remove this instance's TicketChangedEvent subscription.
		/// </summary>
		private readonly SubscriptionToken ticketChangedEventToken;
		private readonly IHelpdeskSettings helpdeskSettings;
		private readonly ITicketCustomFieldService ticketCustomFieldService;
		/// <summary>
		/// Query received under the "Query" navigation parameter. It is forwarded to the merge page
		/// and handed back when navigating away; it stays null when none was passed.
		/// </summary>
		private QueryDataInfo comeFromQuery;
		private bool canEditItem;
		private bool hasResubmission;
		private bool overviewExpanded;
		#endregion

		#region Properties

		public TicketCommentListViewModel TicketCommentList { get; set; }

		public bool IsTicketClosed
		{
			// Evaluates to false, not closed, while Item or its State is still null.
			get => Item?.State?.Id == TicketStatus.TicketClosedId;
		}

		public bool CanResubmit
		{
			// A null Item gives false, because a null bool? compared with false is not equal.
			get => Item?.ScheduledForResubmission == false;
		}

		public bool CanCallContact
		{
			get => Item?.Contact?.HasPhoneNumber ?? false;
		}

		public ICommand ShowContactCommand { get; }

		public ICommand SelectAssigneeCommand { get; }

		public DelegateCommand NewTicketCommentCommand { get; }

		public DelegateCommand AddWorkingTimeCommand { get; }

		public ICommand CallContactCommand { get; }

		/// <summary>
		/// Builds a new SelectContexts from the current Item on every read, so bindings see the
		/// latest loaded ticket.
		/// </summary>
		public SelectContexts SelectContexts => new SelectContexts(Item, Logger);

		public DelegateCommand OpenDescriptionCommand { get; }

		public DelegateCommand<SelectContext> EditItemCommand { get; }

		public DelegateCommand AddResubmissionCommand { get; }

		public DelegateCommand AddTicketCostCommand { get; }

		public DelegateCommand EditResubmissionCommand { get; }

		public ICommand DeleteResubmissionCommand { get; }

		public DelegateCommand MergeTicketCommand { get; }

		public ICommand CloseTicketCommand { get; }

		public ICommand ReopenTicketCommand { get; }

		public string DescriptionPreviewText { get; private set; }

		public bool CanEditItem
		{
			get => canEditItem;
			set => SetProperty(ref canEditItem, value);
		}

		public bool HasResubmission
		{
			get => hasResubmission;
			set => SetProperty(ref hasResubmission, value);
		}

		public bool OverviewExpanded
		{
			get { return overviewExpanded; }
			set { SetProperty(ref overviewExpanded, value); }
		}

		public bool IsWorkingTimeEnabled { get; private set; }

		public bool CanAddTicketCost { get; private set; }

		/// <summary>
		/// Tells the base class to reload the ticket when returning from one of the editor pages
		/// this view opens.
		/// </summary>
		protected override bool ShouldRefreshOnNavigatingBack { get; } = true;

		/// <summary>
		/// The getter always returns null and the setter ignores the value, only raising a change
		/// notification, so a bound selection is reset to nothing after each pick.
		/// </summary>
		public MenuItem SelectedMoreTabItem { get => null; set => RaisePropertyChanged(); }

		/// <summary>
		/// Starts with three fixed tabs, and OnNavigatedTo may append working times and costs. Each
		/// Path is used as the navigation target by ExecuteNavigateMoreItem.
		/// </summary>
		public ObservableCollection<MenuItem> MoreTabItems { get; set; } = new ObservableCollection<MenuItem>
		{
			new MenuItem
			{
				IconResource = "asset.png",
				Title = TextResources.Assets,
				Path = "TicketAssets"
			},
			new MenuItem
			{
				IconResource = "helpdesktickets.png",
				Title = TextResources.Tickets,
				Path = "LinkedTickets"
			},
			new MenuItem
			{
				IconResource = "attach.png",
				Title = TextResources.Attachments,
				Path = "TicketAttachments"
			}
		};

		/// <summary>
		/// Parsed custom field nodes from the last ProcessCustomFields run. ExecuteCloseCommand
		/// checks their validity before allowing a close.
		/// </summary>
		readonly List<CustomFieldNode> customFieldNodes = new List<CustomFieldNode>();

		public ObservableCollection<ControlsNodeViewModel> CustomFieldsNodes { get; set; } = new ObservableCollection<ControlsNodeViewModel>();

		public ICommand NavigateMoreItemCommand { get; }
		#endregion
		#region boxview sizing
		/// <summary>
		/// These three commands are assigned from outside through their public setters and run with
		/// a null argument after each load; the null-conditional calls make leaving them unset
		/// harmless.
		/// </summary>
		public ICommand UpdateTicketOverviewBoxSizeGeneralTabCommand { get; set; }

		public ICommand UpdateTicketOverviewBoxSizeCommentsTabCommand { get; set; }

		public ICommand UpdateTicketOverviewBoxSizeMoreTabCommand { get; set; }
		#endregion
		public HdTicketDetailsPageViewModel(
			INavigationService navigationService,
			IEventAggregator eventAggregator,
			IHelpdeskSettings helpdeskSettings,
			IThemeService themeService,
			DetailsViewModelOptions<TicketInfo, Ticket> options,
			AssetsListViewModelFactory assetsListViewModelFactory,
			BaseListDataViewModelOptions<TicketCommentInfo, TicketComment, TicketCommentSearchCriteria> commentSearchOptions,
			Services.Dialogs.IDialogServiceEx dialogService,
			IRightGuard rightGuard,
			ITicketCustomFieldService ticketCustomFieldService) :
			base(navigationService, options)
		{
			this.eventAggregator = eventAggregator;
			ShowContactCommand = CreateNavigationCommandWithNullableId("ContactDetails", null);
			// The lambdas read Item when the comment list queries, so its search criteria always
			// use the ticket that is loaded at that moment.
			TicketCommentList = new TicketCommentListViewModel(navigationService, commentSearchOptions, () => new TicketCommentSearchCriteria { TicketId = Item?.Id }, () => Item);
			this.helpdeskSettings = helpdeskSettings;
			this.ticketCustomFieldService = ticketCustomFieldService;
			this.themeService = themeService;

			CallContactCommand = new DelegateCommand(async () =>
			{
				// A ticket without a contact shows a message instead of opening the call dialog.
				if (Item?.Contact == null)
				{
					ShowDialog(TextResources.TicketHasNoContact);
					return;
				}

				await dialogService.ShowDialogAsync("CallContactDialog", new DialogParameters()
				{
					{"Id", Item.Contact.Id}
				});
			});

			AddWorkingTimeCommand = new DelegateCommand(async () =>
			   {
				   using (Logger.TrackMethod())
				   {
					   // Guarded again here because the can-execute predicate only observes
					   // ActivityState.IsIdle. Changes to Item or the closed state do not
					   // re-evaluate it on their own.
					   if (!Id.HasValue || ActivityState.IsBusy)
					   {
						   return;
					   }

					   using (ActivityState.BusyBlock())
					   {
						   // The server must offer SaveTicket version 1, since the working time
						   // editor saves through it.
						   if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicket, 1)))
						   {
							   ShowDialog(TextResources.MissingCommand);
							   return;
						   }

						   // Passes a wrapper holding the ticket id and an empty TicketWorkingTime
						   // under the "Item" key, rather than the ticket itself.
						   await NavigateAsync("NewWorkingTimes", (nameof(Item), new TicketWorkingTimeWrapper { TicketID = Item.Id, WorkingTime = new TicketWorkingTime() }));
					   }
				   }

			   }, () => ActivityState.IsIdle && Item != null && !IsTicketClosed)
				.ObservesProperty(() => ActivityState.IsIdle);

			AddTicketCostCommand = new DelegateCommand(async () =>
			{
				using (Logger.TrackMethod())
				{
					if (!Id.HasValue || ActivityState.IsBusy)
					{
						return;
					}

					using (ActivityState.BusyBlock())
					{
						if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicketCosts, 1)))
						{
							ShowDialog(TextResources.MissingCommand);
							return;
						}

						// The cost editor receives only the ticket id.
						await NavigateAsync("NewTicketCost", (nameof(Id), Id));
					}
				}

			}, () => ActivityState.IsIdle && Item != null && !IsTicketClosed)
				.ObservesProperty(() => ActivityState.IsIdle);

			NewTicketCommentCommand = new DelegateCommand(async () =>
			{
				using (Logger.TrackMethod())
				{
					if (!Id.HasValue || ActivityState.IsBusy)
					{
						return;
					}

					using (ActivityState.BusyBlock())
					{
						if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicket, 1)))
						{
							ShowDialog(TextResources.MissingCommand);
							return;
						}

						// The comment editor receives the whole ticket under the "Item" key.
						await NavigateAsync("NewTicketComment", (nameof(Item), Item));
					}
				}
			}, () => ActivityState.IsIdle && Item != null && !IsTicketClosed)
				.ObservesProperty(() => ActivityState.IsIdle);

			EditItemCommand = new DelegateCommand<SelectContext>(async (context) =>
			{
				using (Logger.TrackMethod())
				{
					if (!Id.HasValue || ActivityState.IsBusy)
					{
						return;
					}

					using (ActivityState.BusyBlock())
					{
						if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicket, 1)))
						{
							ShowDialog(TextResources.MissingCommand);
							return;
						}

						await NavigateAsync("EditTicket", (nameof(Id), Item.Id));
					}
				}

			}, (_) => ActivityState.IsIdle && Item != null && CanEditItem).
				ObservesProperty(() => ActivityState.IsIdle);

			OpenDescriptionCommand = new DelegateCommand(async () =>
			   {
				   // The description is passed under the key "HtmlDescription". OnNavigatedTo logs
				   // a value with that key when one comes back.
				   await NavigateAsync("HtmlEditorAsOk", (nameof(Item.HtmlDescription), Item.HtmlDescription));
			   }, () => ActivityState.IsIdle && Item != null)
				.ObservesProperty(() => ActivityState.IsIdle);

			AddResubmissionCommand = new DelegateCommand(async () =>
			{
				await ExecuteAddResubmissionCommand();
			}, () => ActivityState.IsIdle && !IsTicketClosed).ObservesProperty(() => ActivityState.IsIdle);

			EditResubmissionCommand = new DelegateCommand(async () =>
			{
				await ExecuteEditResubmissionCommand();
			}, () => ActivityState.IsIdle && !IsTicketClosed).ObservesProperty(() => ActivityState.IsIdle);

			DeleteResubmissionCommand = new DelegateCommand(async () =>
			{
				await ExecuteDeleteResubmissionCommand();
			}, () => ActivityState.IsIdle && !IsTicketClosed).ObservesProperty(() => ActivityState.IsIdle);

			MergeTicketCommand = new DelegateCommand(async () =>
			{
				await ExecuteMergeTicketCommand();
			}, () => ActivityState.IsIdle && !IsTicketClosed).ObservesProperty(() => ActivityState.IsIdle);

			CloseTicketCommand = new DelegateCommand(async () =>
			{
				await ExecuteCloseCommand();
			}).ObservesCanExecute(() => ActivityState.IsIdle);

			ReopenTicketCommand = new DelegateCommand(async () =>
			{
				await ExecuteReopenTicketCommand();
			}, () => ActivityState.IsIdle && CommandVersionService.ContainsCommands((AcmpCommands.ReopenTicket, 1))).ObservesProperty(() => ActivityState.IsIdle);

			ticketChangedEventToken = this.eventAggregator.GetEvent<TicketChangedEvent>().Subscribe((Guid id) =>
				{
					// Id is nullable, so no event matches before an id is set, and changes to
					// other tickets are ignored.
					if (Id == id)
					{
						LoadDetailsCommand.Execute(null);
					}
				});

			NavigateMoreItemCommand = new DelegateCommand<MenuItem>(async (MenuItem item) =>
			{
				await ExecuteNavigateMoreItem(item);
			}).ObservesCanExecute(() => ActivityState.IsIdle);
		}

		/// <summary>
		/// Requires a loaded Id, since Id.Value is read. Each tab page receives both the id and the
		/// full ticket.
		/// </summary>
		private async Task ExecuteNavigateMoreItem(MenuItem item)
		{
			using (ActivityState.BusyBlock())
			{
				Logger.LogObject(item, "Navigate to");
				await NavigateAsync(item.Path, (nameof(Id), Id.Value), (nameof(Item), Item));
			}
		}

		private async Task ExecuteCloseCommand()
		{
			using (Logger.TrackMethod())
			{
				if (ActivityState.IsBusy || Item == null)
				{
					return;
				}

				using (ActivityState.BusyBlock())
				{
					// A single invalid node from the last ProcessCustomFields run blocks closing
					// before any server check is made.
					if (customFieldNodes.Any(x => !x.Node.Valid))
					{
						ShowDialog(TextResources.CloseTicketMissingRequiredFields, TextResources.CoustomFieldsInvalid, TextResources.OK);
						return;
					}

					// Both CloseTicket and GetLinkedTicketsOfTicket version 1 must be available;
					// the close page relies on both.
					if (!CommandVersionService.ContainsCommands((AcmpCommands.CloseTicket, 1), (AcmpCommands.GetLinkedTicketsOfTicket, 1 )))
					{
						ShowDialog(TextResources.MissingCommand);
						return;
					}

					await NavigateAsync("CloseTicket", ("Item", Item));
				}
			}
		}

		private async Task ExecuteReopenTicketCommand()
		{
			using (Logger.TrackMethod())
			{
				if (ActivityState.IsBusy || Item == null)
				{
					return;
				}

				// The refresh runs only after the busy block is disposed, so it does not start
				// while this method still holds the busy state.
				bool shouldRefresh = false;
				using (ActivityState.BusyBlock())
				{
					if (!CommandVersionService.ContainsCommands((AcmpCommands.ReopenTicket, 1)))
					{
						ShowDialog(TextResources.MissingCommand);
						return;
					}

					AppPublicApiResponse<TReopenTicketResponse_V1> reopenResponse = await AcmpService.PublishAsync<TReopenTicketResponse_V1>(new TReopenTicketRequest_V1
					{
						TicketId = Item.Id
					});

					// A valid response carries the server's result code, cast to ErrorCode;
					// otherwise the app-side error code is used. The type test below chooses the
					// matching localized message.
					var errorCode = reopenResponse.IsValidResponse ? (ErrorCode)reopenResponse.Response.AcmpErrorCode : reopenResponse.AppErrorCode;
					if (errorCode.IsError)
					{
						Logger.LogError($"Reopen ticket failed. ResultCode: {(int)errorCode}");
						if (errorCode is AppErrorCode appErrorCode)
						{
							ShowDialog(appErrorCode.ToLocalizedString(), TextResources.Error);
						}
						else if (errorCode is AcmpResultCode acmpErrorCode)
						{
							ShowDialog(acmpErrorCode.ToLocalizedString(), TextResources.Error);
						}
						return;
					}

					shouldRefresh = true;
				}

				if (shouldRefresh)
				{
					// Notifies first so closed-state bindings update, then reloads the ticket from
					// the server.
					RaisePropertyChanged(nameof(IsTicketClosed));
					RefreshDetailsCommand.Execute(null);
				}
			}
		}

		private async Task ProcessCustomFields()
		{

			using (Logger.TrackMethod())
			{
				using (ActivityState.BusyBlock())
				{
					// The list is cleared before parsing, so a failed or partial parse never
					// leaves nodes from an earlier load.
					customFieldNodes.Clear();

					var collectionControlsNodeViewModel = new ObservableCollection<ControlsNodeViewModel>();

					var results = ticketCustomFieldService.CreateNodes(Item.CustomFieldValues, helpdeskSettings, false, false, null);
					foreach (var result in results)
					{
						if (result.ParsedNodes != null)
						{
							customFieldNodes.Add(result.ParsedNodes);
						}

						// Any result whose error has a path or a value is logged and shows a
						// dialog. Several faulty fields can therefore show several dialogs in one
						// pass.
						if (result.Error.path != null || result.Error.value != null)
						{
							Logger.LogError($"Custom Field Path: '{result.Error.path}'\n Custom Field Value: '{result.Error.value}'");
							ShowDialog(TextResources.NotAllFieldsFormatValid);
						}
					}

					foreach (var controlsNode in customFieldNodes.Select(x => x.Node))
					{
						collectionControlsNodeViewModel.Add(controlsNode);
					}

					// A new collection replaces the old one instead of being changed in place. The
					// null property name notifies every property, including CustomFieldsNodes.
					CustomFieldsNodes = collectionControlsNodeViewModel;
					RaisePropertyChanged(null);

					// All the work above is synchronous; this await only keeps the method's Task
					// signature.
					await Task.CompletedTask;
				}
			}
		}

		private async Task ExecuteMergeTicketCommand()
		{
			if (!CommandVersionService.ContainsCommands((AcmpCommands.MergeTickets, 1)))
			{
				ShowDialog(TextResources.MissingCommand);
				return;
			}

			// The current ticket is passed as "SuccessfullyMergedTicket". "Query" is added only
			// when this page was opened with one.
			var parameters = new List<(string key, object value)>
			{
				("SuccessfullyMergedTicket", Item)
			};

			if (comeFromQuery != null)
			{
				parameters.Add(("Query", comeFromQuery));
			}

			await NavigateAsync("SelectTicketMerge", parameters.ToArray());
		}

		private async Task ExecuteEditResubmissionCommand()
		{
			if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveReminderOfTicket, 1)))
			{
				ShowDialog(TextResources.MissingCommand);
				return;
			}

			// Editing needs an existing resubmission, which is passed to the editor together with
			// the ticket id.
			if (!this.HasResubmission)
			{
				ShowDialog(TextResources.NoResubmissionToEdit);
				return;
			}

			await NavigateAsync("NewResubmission", (nameof(Id), Item.Id), (nameof(Item), Item.Resubmission));
		}

		private async Task ExecuteAddResubmissionCommand()
		{
			if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveReminderOfTicket, 1)))
			{
				ShowDialog(TextResources.MissingCommand);
				return;
			}

			// Adding is refused when one already exists, so a ticket never gets a second
			// resubmission from this page.
			if (this.HasResubmission)
			{
				ShowDialog(TextResources.ResubmissionAlreadyExists);
				return;
			}

			await NavigateAsync("NewResubmission", (nameof(Id), Item.Id));
		}

		private async Task ExecuteDeleteResubmissionCommand()
		{
			// The existence check runs before the server command check, so a missing resubmission
			// reports that even on servers without the delete command.
			if (!this.HasResubmission)
			{
				ShowDialog(TextResources.NoResubmissionToDelete);
				return;
			}

			if (!CommandVersionService.ContainsCommands((AcmpCommands.DeleteReminderOfTicket, 1)))
			{
				ShowDialog(TextResources.MissingCommand);
				return;
			}

			if (await UserDialogs.ConfirmAsync(TextResources.ConfirmationNeeded_DeleteResubmission, TextResources.ConfirmationNeeded, TextResources.OK, TextResources.Cancel))
			{
				// The delete is keyed only by the ticket id wrapped in a
				// TicketResubmissionWrapper.
				ErrorCode error = await DataStoreProvider.GetDataStore<TicketResubmissionWrapper, IDeleteableDataStore<TicketResubmissionWrapper>>()
					.DeleteItems(new TicketResubmissionWrapper[] { new TicketResubmissionWrapper { Id = Item.Id } });
				if (error.IsSuccessful)
				{
					this.LoadDetailsCommand.Execute(null);
				}
				else if (error.Value == ((int)AcmpResultCode.ErrorElementNotFound))
				{
					ShowDialog(TextResources.ResubmissionAlreadyDeleted, TextResources.Error, TextResources.OK);
					this.LoadDetailsCommand.Execute(null);
				}
				else
				{
					ShowDialog(error.ToLocalizedString(), TextResources.Error, TextResources.OK);
				}
			}
		}

		/// <summary>
		/// async void override: when loading the helpdesk settings fails, it navigates back and
		/// returns before base.OnNavigatedTo, so the details are never loaded.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			using (ActivityState.BusyBlock())
			{
				var helpdeskError = await helpdeskSettings.LoadAsync();
				if (helpdeskError.IsError)
				{
					ShowDialog(helpdeskError.ToLocalizedString(), TextResources.Error, TextResources.OK);
					await NavigationService.GoBackAsync();
					return;
				}
			}

			// Show the working times tab only if time tracking is enabled on server side.
			if (helpdeskSettings.TimeTrackingEnabled)
			{
				// The Any check keeps the tab from being added twice when this view is navigated
				// to again.
				if (!MoreTabItems.Any(i => i.Path == "TicketWorkingTimes"))
				{
					MoreTabItems.Add(new MenuItem
					{
						IconResource = "clock_tintable.png",
						Title = TextResources.WorkingTimes,
						Path = "TicketWorkingTimes"
					});
				}

				IsWorkingTimeEnabled = true;
				RaisePropertyChanged(nameof(IsWorkingTimeEnabled));
			}

			// Show the ticket costs tab only if the server supports the ticket cost list.
			if (CommandVersionService.ContainsCommands((AcmpCommands.GetTicketCostList, 1)))
			{
				// Same duplicate guard as for the working times tab.
				if (!MoreTabItems.Any(i => i.Path == "TicketCosts"))
				{
					MoreTabItems.Add(new MenuItem
					{
						IconResource = "money_coins.png",
						Title = TextResources.TicketCost,
						Path = "TicketCosts"
					});
				}

				CanAddTicketCost = true;
				RaisePropertyChanged(nameof(CanAddTicketCost));
			}

			// Called after the tabs and flags are set, so the base load sees the final tab list.
			base.OnNavigatedTo(parameters);

			if (parameters.TryGetValue("Query", out QueryDataInfo comeFromQueryVariable))
			{
				this.comeFromQuery = comeFromQueryVariable;
			}

			if (parameters.TryGetValue("HtmlDescription", out string htmlDescription))
			{
				Logger.LogInformation(htmlDescription);
			}
		}

		protected override async Task OnDetailsLoaded()
		{
			this.OpenDescriptionCommand.RaiseCanExecuteChanged();
			this.EditResubmissionCommand.RaiseCanExecuteChanged();
			// Computed from the freshly loaded ticket; EditItemCommand's can-execute depends on
			// it.
			this.CanEditItem = !IsTicketClosed;
			this.DescriptionPreviewText = string.IsNullOrEmpty(this.Item?.PlainDescription) ? $"- {TextResources.NoPlainTextDescriptionAvailable} -" : this.Item.PlainDescription;
			// An expiration date equal to the fixed sentinel date in this comparison counts as no
			// resubmission.
			this.HasResubmission = this.Item.Resubmission.ExpirationDate != new DateTime(1899, 12, 30);
			// Collapses the overview when there is no resubmission and keeps the user's choice
			// otherwise.
			OverviewExpanded = HasResubmission ? OverviewExpanded : false;

			RaisePropertyChanged(nameof(IsTicketClosed));
			RaisePropertyChanged(nameof(CanCallContact));

			// Custom fields are rebuilt before the base completes loading and before the comment
			// list and box size commands run.
			await ProcessCustomFields();

			await base.OnDetailsLoaded();
			this.TicketCommentList?.RefreshCommand?.Execute(null);
			UpdateTicketOverviewBoxSizeGeneralTabCommand?.Execute(null);
			UpdateTicketOverviewBoxSizeCommentsTabCommand?.Execute(null);
			UpdateTicketOverviewBoxSizeMoreTabCommand?.Execute(null);
		}

		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
			base.OnNavigatedFrom(parameters);

			if (parameters == null)
			{
				parameters = new NavigationParameters();
			}

			// Passes the stored query back under "Query", which may be null when the page was not
			// opened with one.
			parameters.Add("Query", comeFromQuery);
		}

		#region IDisposable Implementation
		/// <summary>
		/// Prism holds subscriptions weakly unless asked to keep them alive, so this view model can
		/// be collected and its finalizer removes the subscription.
		/// </summary>
		~HdTicketDetailsPageViewModel()
		{
			this.eventAggregator.GetEvent<TicketChangedEvent>().Unsubscribe(ticketChangedEventToken);
		}
		#endregion
	}
}
