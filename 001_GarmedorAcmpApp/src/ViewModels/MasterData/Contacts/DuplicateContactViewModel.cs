/*
 * Turns the contact-creation page into a duplicate flow. Once the source contact's details are
 * loaded, its id is remembered and replaced with a new one. A saved flag, set after a save and
 * cleared on error, decides where navigation goes next. After a save the page jumps to the details
 * of the new copy; otherwise it uses the base navigation. On leaving, it hands back whichever id
 * matches the outcome.
 */
using System;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
    public class DuplicateContactViewModel : NewContactPageViewModel
    {
        private Guid oldGuid;
        private bool saved;

        public DuplicateContactViewModel(INavigationService navigationService,
            DetailsViewModelOptions<ContactInfo, Contact> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IContactCustomFieldService contactCustomFieldService,
            IMasterDataSettingsService masterDataSettingsService,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService)
            : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService,
                  masterDataSettingsService, contactCustomFieldService, acmpSchemaService)
        {
        }

        protected override async Task OnDetailsLoaded()
        {
            await base.OnDetailsLoaded();
            // The source id must be captured before the overwrite, because this is the only copy
            // kept and it is returned on leave when nothing was saved.
            oldGuid = Item.Id;
            Item.Id = Guid.NewGuid();
        }

        protected override void AfterSave()
        {
            saved = true;
            base.AfterSave();
        }

        protected override void OnError()
        {
            base.OnError();
            // The flag is reset after the base handler runs, so an error following an earlier
            // AfterSave still counts as unsaved.
            saved = false;
        }

        protected override async Task AfterSaveNavigation()
        {
            // Going "../../" moves back two levels before opening ContactDetails, and the Added
            // parameter carries the copy's new id.
            if (saved)
                await NavigateAsync("../../ContactDetails",
                    ("SelectedTab", SelectedTab),
                    ("Added", Item.Id));
            else
                await base.AfterSaveNavigation();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (saved)
                    parameters.Add("Id", Item.Id);
                else
                    parameters.Add("Id", oldGuid);
            }

            base.OnNavigatedFrom(parameters);
        }
    }
}
