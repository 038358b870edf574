/*
 * Shows the assets linked to one ticket as a sub-page of its details. The details base loads the
 * ticket. Once it is loaded, the embedded asset list is initialized and the title is built from
 * the ticket name. Any AssetChangedEvent published through the event aggregator reloads the list
 * again, and the finalizer removes that subscription.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets.DetailsMore;

using System;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Prism.Events;
using Prism.Navigation;

public class TicketDetailsAssetsPageViewModel : DetailsViewModel<TicketInfo, Ticket>
{
    private readonly IEventAggregator eventAggregator;
    private readonly SubscriptionToken assetChangedEventToken;

    public TicketDetailsAssetsPageViewModel(
        INavigationService navigationService,
        DetailsViewModelOptions<TicketInfo, Ticket> options,
        AssetsListViewModelFactory assetsListViewModelFactory,
        IEventAggregator eventAggregator)
        : base(navigationService, options)
    {
        this.eventAggregator = eventAggregator;
        // The criteria factory is a lambda, so Id is read each time the list builds criteria, not
        // once here, where the ticket may not be loaded yet.
        this.AssetsList = assetsListViewModelFactory.Create(() => new AssetSearchCriteria { TicketId = this.Id }, this.ActivityState);

        // The event payload is ignored; any asset change reloads the whole list.
        this.assetChangedEventToken = this.eventAggregator.GetEvent<AssetChangedEvent>().Subscribe(_ =>
        {
            this.AssetsList.InitializeCommand.Execute(null);
        });
    }

    public AssetsListViewModelBase AssetsList { get; }

    protected override async Task OnDetailsLoaded()
    {
        this.AssetsList.InitializeCommand.Execute(null);
        // The ticket name is cut by TrimToLength(10) before the Assets resource text is appended.
        Title = $"{Item.Name.TrimToLength(10)} > {TextResources.Assets}";
        await Task.CompletedTask;
    }

    /// <summary>
    /// Removes the AssetChangedEvent subscription made in the constructor, using the stored token,
    /// when this view model is finalized.
    /// </summary>
    ~TicketDetailsAssetsPageViewModel()
    {
        this.eventAggregator.GetEvent<AssetChangedEvent>().Unsubscribe(this.assetChangedEventToken);
    }
}
