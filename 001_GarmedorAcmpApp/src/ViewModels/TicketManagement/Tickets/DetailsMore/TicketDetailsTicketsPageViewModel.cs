/*
 * Shows the tickets linked to a ticket as a sub-page of its details. The embedded TicketsList
 * builds its search criteria from this page's Id when asked. It is loaded once the ticket details
 * arrive and again on every TicketChangedEvent. The subscription token is held so the finalizer
 * can remove that handler.
 */
using System;

using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets.DetailsMore
{
    public class TicketDetailsTicketsPageViewModel : DetailsViewModel<TicketInfo, Ticket>
    {
        private readonly IEventAggregator             eventAggregator;
        /// <summary>
        /// Kept so the same handler can be unsubscribed in the finalizer.
        /// </summary>
        private readonly SubscriptionToken            ticketChangedEventToken;

        public TicketsListViewModel<TicketLinksSearchCriteria> TicketsList { get; }

        public TicketDetailsTicketsPageViewModel(INavigationService                                                                              navigationService,
                                                 IHardwareNavigation                                                                             hardwareNavigation,
                                                 DetailsViewModelOptions<TicketInfo, Ticket>                                           options,
                                                 BaseListDataViewModelOptions<TicketInfo, Ticket, TicketLinksSearchCriteria> ticketOptions,
                                                 IEventAggregator                                                                                eventAggregator) : base(navigationService, options)

        {
            this.eventAggregator = eventAggregator;

            // The lambda reads Id.Value each time criteria are built, not at construction, so Id
            // must be set before the list first searches. It shares ActivityState with this page.
            TicketsList = new TicketsListViewModel<TicketLinksSearchCriteria>(navigationService,
                                                                                      hardwareNavigation,
                                                                                      ActivityState,
                                                                                      ticketOptions,
                                                                                      () => new TicketLinksSearchCriteria { TicketId = Id.Value });

            // Subscribe to ticket event
            ticketChangedEventToken = eventAggregator.GetEvent<TicketChangedEvent>()
                                                         .Subscribe(_ =>
                                                         {
                                                             // The event payload is ignored; any ticket change
                                                             // reloads the whole linked list.
                                                             TicketsList.InitializeCommand.Execute(null);
                                                         });
        }

        protected override System.Threading.Tasks.Task OnDetailsLoaded()
        {
            TicketsList.InitializeCommand.Execute(null);

            // Example: a ticket with IntTicketId 42 gets the title 42 > followed by the localized
            // Tickets text.
            Title = $"{Item.IntTicketId} > {TextResources.Tickets}";

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes this instance, so the handler stays
        /// subscribed until then.
        /// </summary>
        ~TicketDetailsTicketsPageViewModel()
        {
            eventAggregator.GetEvent<TicketChangedEvent>().Unsubscribe(ticketChangedEventToken);
        }
    }
}
