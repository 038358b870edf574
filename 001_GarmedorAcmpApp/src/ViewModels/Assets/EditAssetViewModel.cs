/*
 * Edits an existing asset with the same page logic as NewAssetPageViewModel. It overrides only
 * what happens after a successful save.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Acmp.PublicApi;
using Garmedor.Utility;
using Garmedor.Xamarin.DeviceServices;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Essentials;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class EditAssetViewModel : NewAssetPageViewModel
    {
        public EditAssetViewModel(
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
        /// Publishes AssetChangedEvent carrying the asset Id so subscribers can refresh. Because
        /// base.AfterSave is not called, the base class's post-save steps do not run for edits.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<AssetChangedEvent>().Publish(Item.Id);
        }
    }
}
