/*
 * Backs the page listing one asset's documents. Selecting a row runs the tap command, which opens
 * document details and hands over a callback that reloads the asset to find that link again. A
 * second command opens the new-document page. Both commands are enabled only while ActivityState
 * is idle. The title is set once the asset details have loaded.
 */
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Resources;
using System.Windows.Input;
using Garmedor.Utility;
using Garmedor.Acmp.App.Libs.Models.Search;

namespace Garmedor.Acmp.App.ViewModels.Assets.DetailsMore
{
    public class AssetDetailsDocumentsPageViewModel : DetailsViewModel<AssetInfo, Asset>
    {
        private AssetDocumentLink selectedDocument;

        public ICommand DocumentTappedCommand { get; }

        public AssetDocumentLink SelectedDocument
        {
            get => selectedDocument;
            // The selection is used as a tap trigger rather than kept as state.
            set
            {
                SetProperty(ref selectedDocument, value);

                // Clearing the selection after running the command lets the same row be tapped
                // again. The nested set to null skips this branch, so it does not recurse.
                if (value is not null)
                {
                    DocumentTappedCommand.Execute(value);
                    SelectedDocument = null;
                }
            }
        }
        public ICommand AddItemCommand { get; }

        public AssetDetailsDocumentsPageViewModel(INavigationService navigationService, 
                                                  DetailsViewModelOptions<AssetInfo, Asset> options) : base(navigationService, options)
        {
            DocumentTappedCommand = new DelegateCommand<AssetDocumentLink>(async documentLink =>
            {
                // A callback is passed instead of the link itself, so the details page can fetch a
                // current copy of the link whenever it runs the callback.
                await NavigateAsync("DocumentDetails", ("Id", documentLink.DocumentId), ("GetDocumentLink", new Func<Task<AssetDocumentLinkInfo>>(async () =>
                {
                    // GetItem yields a result status paired with the asset, and the asset is read
                    // only when the status reports success.
                    var assetResultTuple = await DataStoreProvider.GetDataStore<AssetInfo, Libs.Interfaces.IItemDataStore<Asset>>(DataStoreVersion).GetItem(Id.Value);
                    var assetResult = assetResultTuple.Item1;
                    var asset = assetResultTuple.Item2;

                    if (assetResult.IsSuccessful)
                    {
                        // Matches on the link's own Id, not DocumentId. Returns null if the
                        // reloaded asset no longer has that link, just as it does when the load
                        // fails.
                        return asset.DocumentLinks.FirstOrDefault(d => d.Id == documentLink.Id);
                    }
                    else
                        return null;
                })));
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            AddItemCommand = new DelegateCommand(async () =>
            {
                await NavigateAsync("NewDocument");
            }).ObservesCanExecute(() => ActivityState.IsIdle);
        }

        protected override Task OnDetailsLoaded()
        {
            // Builds the asset name shortened by TrimToLength(10), then " > ", then the localized
            // word for documents.
            Title = Item.Name.TrimToLength(10) + " > " + TextResources.Documents;

            return base.OnDetailsLoaded();
        }
    }
}
