/*
 * Reuses the new-contact page for editing, and its constructor only forwards its services to the
 * base class. After a save it publishes a ContactChangedEvent carrying the item's id, which makes
 * ContactsPageViewModel reload its list.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
    public class EditContactPageViewModel : NewContactPageViewModel
    {
        public EditContactPageViewModel(INavigationService navigationService,
            DetailsViewModelOptions<ContactInfo, Contact> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            Services.IContactCustomFieldService contactCustomFieldService,
            IMasterDataSettingsService masterDataSettingsService,
            IAcmpSchemaService acmpSchemaService) : base(navigationService, options, eventAggregator, acmpSettings,
            propertyValidator, permissionService, masterDataSettingsService, contactCustomFieldService, acmpSchemaService)
        {
        }

        protected override void AfterSave()
        {
            // base.AfterSave is not called, so publishing this event is the only post-save step
            // for an edit.
            EventAggregator.GetEvent<ContactChangedEvent>().Publish(Item.Id);
        }
    }
}
