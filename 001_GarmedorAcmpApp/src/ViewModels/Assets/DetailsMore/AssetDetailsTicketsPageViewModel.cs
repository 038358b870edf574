/*
 * Shows the tickets belonging to one asset by embedding a ticket list view model in this details
 * page. The embedded list receives this page's ActivityState and a factory that builds
 * asset-filtered search criteria. The list is initialized only after the asset details have
 * loaded, and the title is set at the same time.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.Assets.DetailsMore
{
    public class AssetDetailsTicketsPageViewModel : DetailsViewModel<AssetInfo, Asset>
    {
        /// <summary>
        /// Exposed for the view to bind the ticket list directly.
        /// </summary>
        public TicketsListViewModel<TicketAssetSearchCriteria> TicketsList { get; }

        public AssetDetailsTicketsPageViewModel(INavigationService navigationService,
                                                IHardwareNavigation hardwareNavigation,
                                                DetailsViewModelOptions<AssetInfo, Asset> options,
                                                BaseListDataViewModelOptions<TicketInfo, Ticket, TicketAssetSearchCriteria> ticketOptions) : base(navigationService, options)
        {
            // Id.Value is read inside the lambda, so it is taken when criteria are built, not at
            // construction time.
            TicketsList = new TicketsListViewModel<TicketAssetSearchCriteria>(navigationService, 
                                                                              hardwareNavigation, 
                                                                              this.ActivityState, 
                                                                              ticketOptions, 
                                                                              () => new TicketAssetSearchCriteria()
                                                                              {
                                                                                  AssetId = Id.Value
                                                                              });
        }

        protected override Task OnDetailsLoaded()
        {
            // Called from the details-loaded hook, so the criteria factory reads Id only after the
            // asset has loaded.
            TicketsList.InitializeCommand.Execute(null);
            // The title is the asset name shortened by TrimToLength(10), then " > ", then the
            // localized word for tickets.
            Title = Item.Name.TrimToLength(10) + " > " + Resources.TextResources.Tickets;

            return Task.CompletedTask;
        }
    }
}
