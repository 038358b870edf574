/*
 * Lists tickets that a source ticket can be merged into. OnNavigatedTo stores the source ticket
 * ("SuccessfullyMergedTicket") and an optional originating query ("Query"). Searches run only for
 * non-empty text. Results exclude the source ticket and are sorted by IntTicketId. Tapping a
 * ticket opens "MergeTicketDetails" with that ticket's Id, the source ticket and the query when
 * one exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class SelectTicketMergePageViewModel : BaseListDataViewModel<TicketInfo, Ticket, TicketSearchCriteria>
    {
        #region private fields

        private TicketInfo sourceTicket;
        private QueryDataInfo comeFromQuery;

        #endregion

        public SelectTicketMergePageViewModel(
            INavigationService navigationService,
            BaseListDataViewModelOptions<TicketInfo, Ticket, TicketSearchCriteria> options) : base(navigationService, options) { }

        protected override bool IsSearchCriteriaEmpty(TicketSearchCriteria criteria)
        {
            return string.IsNullOrEmpty(criteria.FilterText);
        }

        protected override TicketSearchCriteria CreateCriteria(string searchText)
        {
            return new TicketSearchCriteria { FilterText = searchText };
        }
        protected override bool ShouldSearch(TicketSearchCriteria criteria)
        {
            return !string.IsNullOrEmpty(criteria?.FilterText);
        }

        protected override IEnumerable<TicketInfo> Filter(IEnumerable<TicketInfo> items)
        {
            // Removes the source ticket by its IntTicketId before base filtering. This
            // dereferences sourceTicket, so the "SuccessfullyMergedTicket" parameter must have
            // been received first.
            return base.Filter(items.Where(x => x.IntTicketId != sourceTicket.IntTicketId));
        }

        protected override IEnumerable<TicketInfo> Order(IEnumerable<TicketInfo> items)
        {
            // Replaces the base ordering entirely with ascending IntTicketId; base.Order is not
            // called.
            return items.OrderBy(x => x.IntTicketId);
        }

        protected override async Task OnItemTapped(TicketInfo item)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");

                var parameter = new List<(string, object)>() { ("Id", item.Id), ("SuccessfullyMergedTicket", sourceTicket) };

                // The query is forwarded only if one arrived, so the details page receives a
                // "Query" key only in that case.
                if(comeFromQuery != null)
                {
                    parameter.Add(("Query", comeFromQuery));
                }


                await NavigateAsync("MergeTicketDetails", parameter.ToArray());


                await base.OnItemTapped(item);
            }
        }

        /// <summary>
        /// Both fields are assigned before base.OnNavigatedTo runs, so they are set if the base
        /// call starts a search that reaches Filter.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("SuccessfullyMergedTicket", out TicketInfo ticket))
            {
                sourceTicket = ticket;
            }
            
            if (parameters.TryGetValue("Query", out QueryDataInfo query))
            {
                comeFromQuery = query;
            }

            base.OnNavigatedTo(parameters);
        }
    }
}
