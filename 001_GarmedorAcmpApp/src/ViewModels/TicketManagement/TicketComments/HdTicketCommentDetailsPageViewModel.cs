/*
 * Shows one ticket comment as rendered HTML and lets the user swipe through the ticket's comments,
 * edit the text, and show or hide the comment in self-service. The "Ids" and "Parent" navigation
 * parameters supply the ordered comment ids and the owning ticket. After the base class loads the
 * item for the current Id, OnDetailsLoaded rebuilds the HTML source, title and command states. An
 * edit goes to "HtmlEditorAsSave", and a later OnNavigatedTo carrying "HtmlDescription" saves the
 * text, uploads new attachments and reloads. Commands that save or navigate run inside a busy
 * block, so ActivityState.IsIdle gates the other commands.
 */
using Garmedor.Acmp.App.Controls;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Views;
using Xamarin.Forms;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.Data.Constants;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments
{
	public class HdTicketCommentDetailsPageViewModel : DetailsViewModel<TicketCommentInfo, TicketComment>
	{
		private readonly IRightGuard rightGuard;
		private readonly IDialogServiceEx dialogService;

		/// <summary>
		/// Ordered comment ids from the "Ids" parameter; swiping and CurrentCommentIndex both use
		/// positions in this list.
		/// </summary>
		private List<Guid> commentIds;
		private TicketInfo ticketInfo;
		/// <summary>
		/// Set just before the attachment upload dialog opens, so the next OnNavigatedTo call only
		/// clears it and skips reloading.
		/// </summary>
		private bool fromUploadDialog;

		public ICommand ForceExpanderResizeCommand { get; set; }
		public DelegateCommand EditItemCommand { get; }
		public DelegateCommand ShowInSelfServiceCommand { get; }
		public DelegateCommand HideInSelfServiceCommand { get; }
		public DelegateCommand<string> SwipeCommand { get; set; }

		public CustomHtmlWebViewSource TextSource { get; set; }

		public string TicketID
		{
			get
			{
				return ticketInfo?.IntTicketId.ToString();
			}
		}

		public int TotalCommentCount
		{
			get
			{
				return commentIds?.Count ?? 0;
			}
		}

		/// <summary>
		/// Numbers comments from the end of the list: with 5 ids, position 0 gives 5 and position 4
		/// gives 1. With no list, index is null and total is 0, so the result is 0.
		/// </summary>
		public int CurrentCommentIndex
		{
			get
			{
				var total = TotalCommentCount;
				var index = commentIds?.IndexOf(Item.Id);
				return total - (index ?? 0);
			}
		}

		public bool AnyPublicRecipientSet
		{
			get
			{
				return !string.IsNullOrEmpty(Item?.PublicRecipient) ||
				       !string.IsNullOrEmpty(Item?.PublicCC) ||
				       !string.IsNullOrEmpty(Item?.PublicBCC);
			}
		}

		/// <summary>
		/// A null ticket or state compares unequal to the closed id, so an unknown ticket counts as
		/// open.
		/// </summary>
		private bool IsTicketClosed
		{
			get
			{
				return ticketInfo?.State?.Id == TicketStatus.TicketClosedId;
			}
		}

		public HdTicketCommentDetailsPageViewModel(
			INavigationService navigationService,
			IRightGuard rightGuard,
			IDialogServiceEx dialogService,
			DetailsViewModelOptions<TicketCommentInfo, TicketComment> options) : base(navigationService, options)
		{
			this.rightGuard = rightGuard;
			this.dialogService = dialogService;
			// Edit uses the delete rule (not external, not public, ticket open). Only IsIdle is
			// observed, so changes to the other conditions reach the button through
			// RaiseCommandsCanExecute.
			EditItemCommand = new DelegateCommand(
				async () => await ExecuteEditItemCommand(),
				() => CanDeleteItemCommand() && ActivityState.IsIdle)
			.ObservesProperty(() => ActivityState.IsIdle);

			ShowInSelfServiceCommand = new DelegateCommand(
				async () => await ExecuteShowInSelfServiceCommand(),
				() => ActivityState.IsIdle && !IsTicketClosed)
				.ObservesProperty(() => ActivityState.IsIdle);

			HideInSelfServiceCommand = new DelegateCommand(
				async () => await ExecuteHideInSelfServiceCommand(),
				() => ActivityState.IsIdle && !IsTicketClosed)
				.ObservesProperty(() => ActivityState.IsIdle);

			// "Left" moves to the previous id and any other value moves to the next one. The
			// checks against the first and last id stop movement at either end of the list.
			SwipeCommand = new DelegateCommand<string>((string direction) =>
			{
				if (direction == "Left")
				{
					if (Id != commentIds[0] && ActivityState.IsIdle)
						GoToPreviousComment();
				}
				else
				{
					if (Id != commentIds[commentIds.Count - 1] && ActivityState.IsIdle)
						GoToNextComment();
				}
			});
		}

		private async Task ExecuteHideInSelfServiceCommand()
		{
			using (Logger.TrackMethod())
			{
				if (ActivityState.IsBusy) return;

				using (ActivityState.BusyBlock())
				{
					// Saving needs the SaveTicketComment command at version 1. Without it, the
					// user gets a dialog and nothing changes.
					if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicketComment, 1)))
					{
						ShowDialog(TextResources.MissingCommand);
						return;
					}

					// Access is refused only when the edit right is missing and the comment is
					// neither public nor external. A public or external comment passes even
					// without the right.
					if (!rightGuard.Check(RightIds.EditRights[typeof(TicketComment)]) &&
						!Item.IsPublic
						&& !Item.IsExternal)
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					if (!Item.IsVisibleForWeb)
					{
						ShowDialog(TextResources.AlreadyHiddenInSelfService);
						return;
					}
					// Only the visibility flag is changed before the save. RefreshData then
					// reloads the item, so the view shows the stored state.
					Item.IsVisibleForWeb = false;

					await DataStoreProvider.GetDataStore<TicketCommentInfo, ISaveableDataStore<TicketComment>>().SaveItems(Item);
					RefreshData();
				}
			}
		}

		private async Task ExecuteShowInSelfServiceCommand()
		{
			using (Logger.TrackMethod())
			{
				if (ActivityState.IsBusy) return;

				using (ActivityState.BusyBlock())
				{
					// The finally block re-evaluates the command states on every exit path,
					// including the early returns for a missing command or right.
					try
					{
						if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicketComment, 1)))
						{
							ShowDialog(TextResources.MissingCommand);
							return;
						}
	
						if (!rightGuard.Check(RightIds.EditRights[typeof(TicketComment)]) &&
						    !Item.IsPublic
						    && !Item.IsExternal)
						{
							ShowDialog(TextResources.NoRight);
							return;
						}
	
						if (Item.IsVisibleForWeb)
						{
							ShowDialog(TextResources.AlreadyVisibleInSelfService);
							return;
						}
						Item.IsVisibleForWeb = true;

						await DataStoreProvider.GetDataStore<TicketCommentInfo, ISaveableDataStore<TicketComment>>().SaveItems(Item);
						RefreshData();
					}
					finally
					{
						RaiseCommandsCanExecute();
					}
				}
			}
		}

		/// <summary>
		/// LoadDetailsCommand reloads the item for the current Id. RaisePropertyChanged(null)
		/// signals that every property changed, which refreshes TicketID and AnyPublicRecipientSet
		/// as well.
		/// </summary>
		private void RefreshData()
		{
			LoadDetailsCommand.Execute(null);
			RaisePropertyChanged(null);
			RaiseCommandsCanExecute();
		}

		protected override void AddToDashboard()
		{
		}

		private void RaiseCommandsCanExecute()
		{
			DeleteItemCommand.RaiseCanExecuteChanged();
			EditItemCommand.RaiseCanExecuteChanged();
			ShowInSelfServiceCommand.RaiseCanExecuteChanged();
			HideInSelfServiceCommand.RaiseCanExecuteChanged();
		}

		public void GoToNextComment()
		{
			using (Logger.TrackMethod())
			{
				try
				{
					RaiseCommandsCanExecute();
					// Moves one position toward the end of commentIds; SwipeCommand only calls
					// this when the current id is not the last one.
					Id = commentIds[commentIds.IndexOf(Id.Value) + 1];
					RefreshData();
				}
				finally
				{
					RaiseCommandsCanExecute();
				}
			}
		}

		public void GoToPreviousComment()
		{
			using (Logger.TrackMethod())
			{
				try
				{
					RaiseCommandsCanExecute();
					// Moves one position toward the start; SwipeCommand only calls this when the
					// current id is not the first one.
					Id = commentIds[commentIds.IndexOf(Id.Value) - 1];
					RefreshData();
				}
				finally
				{
					RaiseCommandsCanExecute();
				}
			}
		}

		private async Task ExecuteEditItemCommand()
		{
			using (Logger.TrackMethod())
			{
				if (ActivityState.IsBusy) return;

				using (ActivityState.BusyBlock())
				{
					if (!CommandVersionService.ContainsCommands((AcmpCommands.SaveTicketComment, 1)))
					{
						ShowDialog(TextResources.MissingCommand);
						return;
					}

					if (!rightGuard.Check(RightIds.EditRights[typeof(TicketComment)]) &&
						!Item.IsPublic
						&& !Item.IsExternal)
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					// Passes the current HTML and any pending attachments to the editor.
					// OnNavigatedTo treats a later arrival carrying "HtmlDescription" and
					// "NewAttachments" as the edited result.
					await NavigateAsync("HtmlEditorAsSave",
						("HtmlDescription", Item.CommentText),
						("EditHtml", true),
						("NewAttachments", Item.NewTicketAttachments)
					);
				}
			}
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			using (Logger.TrackMethod())
			{
				Logger.LogObject(parameters, "Navigating to");
				// Returns without reloading, so the save-and-upload path cannot run again for the
				// same edit.
				if (fromUploadDialog)
				{
					fromUploadDialog = false;
					return;
				}

				base.OnNavigatedTo(parameters);
				// Turns off the side menu's swipe gesture while this page is shown;
				// OnNavigatedFrom turns it back on.
				HamburgerNavigationPage navpage = Application.Current.MainPage as HamburgerNavigationPage;

				if (navpage != null)
				{
					navpage.IsGestureEnabled = false;
				}

				if (parameters.TryGetValue<List<Guid>>("Ids", out var ids))
				{
					commentIds = ids;
				}

				if (parameters.TryGetValue<TicketInfo>("Parent", out var ticket))
				{
					ticketInfo = ticket;
				}

				// Without an Id, there is no comment to show, so the page navigates back.
				if (Id == null)
				{
					await NavigationService.GoBackAsync();
				}

				if (parameters.ContainsKey("HtmlDescription"))
				{
					Item.CommentText = parameters["HtmlDescription"].ToString();
					IList<TicketAttachmentInfo> newAttachments = parameters["NewAttachments"] as IList<TicketAttachmentInfo>;
					// Before saving, attachments that the edited HTML no longer references are
					// removed, based on the existing links and the newly added ones.
					HdEmbeddedImageHelper.RemoveUnreferencedAttachments(
						AcmpService, 
						Logger, 
						Item.CommentText, 
						Item.AttachmentLinks,
						newAttachments
					);

					if (newAttachments != null && newAttachments.Any())
					{
						if (Item.NewTicketAttachments == null)
						{
							Item.NewTicketAttachments = new List<TicketAttachmentInfo>();
						}
						Item.NewTicketAttachments.AddRange(newAttachments);
						// Set before awaiting the dialog, so the flag is already in place for the
						// next OnNavigatedTo call.
						fromUploadDialog = true;
						await HDAttachmentHelper.UploadWithDialog(
							Logger,
							AcmpService,
							dialogService,
							Item.TicketID,
							Item.NewTicketAttachments,
							new ProgressItem(
							TextResources.SaveComment,
							async(i) =>
							{
								// Reports half progress, then moves the pending attachments into
								// AttachmentLinks before the save. It reports full progress once
								// the save returns and passes back the save's success flag.
								i.Progress = 0.5;
								if (Item.NewTicketAttachments != null)
								{
									if (Item.AttachmentLinks == null)
									{
										Item.AttachmentLinks = new List<TicketAttachmentInfo>();
									}
	
									foreach (var att in Item.NewTicketAttachments)
									{
										Item.AttachmentLinks.Add(att);
									}
								}
	
								var result = await DataStoreProvider.GetDataStore<TicketCommentInfo, ISaveableDataStore<TicketComment>>().SaveItems(Item);
								i.Progress = 1;
								return result.IsSuccessful;
							}
							)
						);
					}
					else
					{
						// With no new attachments, the edited text is saved directly, with no
						// progress dialog.
						await DataStoreProvider.GetDataStore<TicketCommentInfo, ISaveableDataStore<TicketComment>>().SaveItems(Item);
					}
					LoadDetailsCommand.Execute(null);
				}
			}
		}

		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
			base.OnNavigatedFrom(parameters);

			HamburgerNavigationPage navpage = Application.Current.MainPage as HamburgerNavigationPage;

			if (navpage != null)
			{
				navpage.IsGestureEnabled = true;
			}
		}

		protected override bool CanDeleteItemCommand()
		{
			// Comparing with == false makes a null Item yield false, so delete and edit stay
			// disabled until a comment is loaded.
			return Item?.IsExternal == false
				&& Item?.IsPublic == false
				&& !IsTicketClosed;
		}

		protected override Task OnDetailsLoaded()
		{
			// Adds a style with 12 px left and right body padding after the head tag. The doubled
			// braces are format escapes, so "<head>" becomes "<head><style>body{ padding: 0px
			// 12px;}</style>". HTML without a "<head>" tag is left unchanged.
			string html = Item?.CommentText?.Replace("<head>", String.Format("<head><style>body{{ padding: 0px {0}px;}}</style>", 12));
			TextSource = new CustomHtmlWebViewSource(Logger, AcmpService) { Html = html };
			RaisePropertyChanged(nameof(TextSource));
			RaiseCommandsCanExecute();

			// The title shows the number counted from the end, so the first id in a list of 5 is
			// titled "#5".
			Title = $"{TextResources.Comment} #{CurrentCommentIndex}";
			RaisePropertyChanged(nameof(TotalCommentCount));
			RaisePropertyChanged(nameof(CurrentCommentIndex));

			// The command is assigned from outside through its public setter, so it may be null
			// here.
			ForceExpanderResizeCommand?.Execute(null);
			return base.OnDetailsLoaded();
		}
	}
}
