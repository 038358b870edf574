/*
 * Multi-select list of a ticket's attachments for one ticket comment. OnNavigatedTo receives the
 * comment under "Item" and starts a search. The search criteria use the comment's TicketID, and an
 * empty Guid suppresses the search. When the items arrive, ItemsChanged preselects those already
 * linked to the comment. Saving returns the selection to the previous page as a list under
 * "SelectedItem", together with "PreserveState".
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Navigation;


namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class SelectTicketAttachmentsPageViewModel : BaseListDataViewModel<TicketAttachmentInfo, TicketAttachment, TicketAttachmentSearchCriteria>
    {
        #region private fields

        private TicketComment ticketComment;

        #endregion

        #region public members

        public DelegateCommand SaveCommand { get; set; }

        /// <summary>
        /// Typed as object for the list control's binding; ExecuteSaveCommand requires every entry
        /// to be a TicketAttachmentInfo.
        /// </summary>
        public ObservableCollection<object> SelectedItems { get; set; } = new ObservableCollection<object>();

        #endregion

        public SelectTicketAttachmentsPageViewModel(
            INavigationService navigationService,
            BaseListDataViewModelOptions<TicketAttachmentInfo, TicketAttachment, TicketAttachmentSearchCriteria> options) : 
            base(navigationService, options)
        {
            SaveCommand = new DelegateCommand(ExecuteSaveCommand);
        }

        private void ExecuteSaveCommand()
        {
            // The direct cast throws InvalidCastException if an entry is not a
            // TicketAttachmentInfo.
            var attachmentList = SelectedItems.Select(i => (TicketAttachmentInfo)i).ToList();

            NavigationService.GoBackAsync(("SelectedItem", attachmentList), ("PreserveState", null));
        }

        #region event

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("Item", out TicketComment item))
            {
                ticketComment = item;

                // The comment must be stored before the search starts, because CreateCriteria
                // takes the ticket id from it.
                SearchCommand.Execute(null);
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            if (!parameters.ContainsKey("PreserveState"))
            {
                parameters.Add("PreserveState", null);
            }
        }
        public override Task ItemsChanged()
        {
            // Matches loaded attachments to the comment's links by Id. For example, links with ids
            // A and C against loaded items A, B and C select A and C. The whole step is skipped
            // when the comment has no link list.
            if (ticketComment.AttachmentLinks != null)
            {
                foreach (var item in Items)
                {
                    if(ticketComment.AttachmentLinks.Any(a => a.Id == item.Id))
                    {
                        SelectedItems.Add(item);
                    }
                }

                RaisePropertyChanged(nameof(SelectedItems));
            }

            return base.ItemsChanged();
        }

        protected override TicketAttachmentSearchCriteria CreateCriteria(string searchText)
        {
            // With no comment yet, the criteria carry Guid.Empty, which IsSearchCriteriaEmpty and
            // ShouldSearch both treat as "do not search".
            return new TicketAttachmentSearchCriteria { TicketId = ticketComment?.TicketID ?? Guid.Empty };
        }

        protected override bool IsSearchCriteriaEmpty(TicketAttachmentSearchCriteria criteria)
        {
            return criteria == null || criteria.TicketId == Guid.Empty;
        }

        protected override bool ShouldSearch(TicketAttachmentSearchCriteria searchCriteria)
        {
            return searchCriteria != null && searchCriteria.TicketId != Guid.Empty;
        }

        #endregion
    }
}
