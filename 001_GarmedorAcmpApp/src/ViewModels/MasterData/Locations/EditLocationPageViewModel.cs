/*
 * Edits an existing location with the new-location page logic. After a save it publishes a
 * LocationChangedEvent carrying the item's id, so other parts of the app can react to the change.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Utility;
using Garmedor.Acmp.Data;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
    public class EditLocationPageViewModel : NewLocationPageViewModel
    {
        public EditLocationPageViewModel(
            INavigationService navigationService,
            DetailsViewModelOptions<LocationInfo, Location> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService)
            : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
        }

        /// <summary>
        /// Overrides without calling base.AfterSave, so the event publish is the only step run
        /// after saving here.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<LocationChangedEvent>().Publish(Item.Id);
        }
    }
}
