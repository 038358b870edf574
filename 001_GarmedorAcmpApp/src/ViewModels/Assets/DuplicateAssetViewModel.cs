/*
 * Opens an existing asset as the template for a new one. After the details load, the item gets a
 * fresh Id and an empty inventory number, so saving stores a copy. On leaving, the page passes
 * back the new Id if the save succeeded, or the original Id otherwise.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi;
using Garmedor.Utility;
using Garmedor.Xamarin.DeviceServices;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class DuplicateAssetViewModel : NewAssetPageViewModel
    {
        /// <summary>
        /// Id of the asset that was loaded, kept for navigating back when nothing is saved.
        /// </summary>
        private Guid oldGuid;
        private bool saved;

        public DuplicateAssetViewModel(
            INavigationService navigationService,
            DetailsViewModelOptions<AssetInfo, Asset> options,
            IAssetCustomFieldService assetCustomFieldService,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IToastService toastService,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService)
            : base(navigationService, options, assetCustomFieldService, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
        }

        /// <summary>
        /// The base load must finish first, since the Id and inventory number are overwritten on
        /// the item it loads.
        /// </summary>
        protected override async Task OnDetailsLoaded()
        {
            await base.OnDetailsLoaded();
            this.oldGuid = Item.Id;
            Item.Id = Guid.NewGuid();
            Item.InventoryNumber = string.Empty;
            // A null property name tells bindings that every property may have changed.
            this.RaisePropertyChanged(null);
        }

        protected override void AfterSave()
        {
            this.saved = true;
            base.AfterSave();
        }

        /// <summary>
        /// A failed save clears the flag, even after an earlier successful save.
        /// </summary>
        protected override void OnError()
        {
            base.OnError();
            this.saved = false;
        }

        /// <summary>
        /// With null parameters nothing is added, but the base handler still runs.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (this.saved)
                {
                    parameters.Add("Id", Item.Id);
                }
                else
                {
                    parameters.Add("Id", oldGuid);
                }
            }
            base.OnNavigatedFrom(parameters);
        }
    }
}
