/*
 * Lists the comments of one ticket, newest first, through the base list view model's search flow.
 * The criteria come from an injected factory, and no search runs until they name a ticket. Tapping
 * a comment opens its details with the ids of all listed comments and the parent ticket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class TicketCommentListViewModel : BaseListDataViewModel<TicketCommentInfo, TicketComment, TicketCommentSearchCriteria>
    {
        public TicketCommentListViewModel(INavigationService navigationService,
            BaseListDataViewModelOptions<TicketCommentInfo, TicketComment, TicketCommentSearchCriteria> options, Func<TicketCommentSearchCriteria> createCriteria, Func<TicketInfo> getParentTicket)
            : base(navigationService, options)
        {
            this.createCriteria = createCriteria;
            // Starts a search with empty text, so CreateCriteria below gets an empty string.
            InitializeCommand = new DelegateCommand(() =>
            {
                SearchCommand.Execute(string.Empty);
            });
            this.getParentTicket = getParentTicket;
        }

        private readonly Func<TicketCommentSearchCriteria> createCriteria;
        private readonly Func<TicketInfo> getParentTicket;

        public ICommand InitializeCommand { get; }

        protected override IEnumerable<TicketCommentInfo> Order(IEnumerable<TicketCommentInfo> items) 
            => items.OrderByDescending(i => i.CreationDate);

        /// <summary>
        /// Filter passes every item through unchanged.
        /// </summary>
        protected override IEnumerable<TicketCommentInfo> Filter(IEnumerable<TicketCommentInfo> items) => items;

        protected override TicketCommentSearchCriteria CreateCriteria(string searchText)
        {
            // The factory is called on every search, and only the text is set here; any ticket id
            // comes from the factory.
            var criteria = createCriteria();
            criteria.Text = searchText;

            return criteria;
        }

        protected override async Task OnItemTapped(TicketCommentInfo item)
        {
            await NavigationService.NavigateAsync("TicketCommentDetails", new NavigationParameters
                                                                                         {
                                                                                             { nameof(TicketComment.Id), item.Id },
                                                                                             { "Ids", Items.Select(x => x.Id).ToList() },
                                                                                             { "Parent", getParentTicket() }
                                                                                         });

            await base.OnItemTapped(item);
        }

        /// <summary>
        /// No search runs without a ticket id or without a criteria object.
        /// </summary>
        protected override bool ShouldSearch(TicketCommentSearchCriteria searchCriteria) => searchCriteria?.TicketId != null;

        /// <summary>
        /// A null criteria object also counts as empty.
        /// </summary>
        protected override bool IsSearchCriteriaEmpty(TicketCommentSearchCriteria criteria) =>
            string.IsNullOrEmpty(criteria?.Text);
    }
}
