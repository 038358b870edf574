/*
 * Reuses the new-location page to save a copy of an existing location. After the base loads the
 * source details, the item gets a fresh id and the source id is kept. Contact persons and members
 * are dropped just before saving. A flag that is set on a successful save and cleared on error
 * decides two things: where navigation goes afterwards, and which id is handed back to the page
 * being returned to.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Utility;
using Garmedor.Acmp.Data;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
    public class DuplicateLocationPageViewModel : NewLocationPageViewModel
    {
        private Guid oldGuid;
        private bool saved;        

        public DuplicateLocationPageViewModel(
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

        protected override async Task OnDetailsLoaded()
        {
            await base.OnDetailsLoaded();

            // The source id is kept so that leaving without a successful save can hand it back.
            // The new id keeps the saved copy from carrying the source's id.
            oldGuid = Item.Id;
            Item.Id = Guid.NewGuid();
        }

        protected override Task<bool> BeforeSave()
        {
            // The copy is saved with empty contact-person and member lists instead of the ones
            // loaded from the source.
            Item.ContactPersons = new List<MasterDataContactLink>();
            Item.Members = new List<ContactInfo>();

            return base.BeforeSave();
        }

        protected override void AfterSave()
        {
            // Set before the base runs, so any navigation the base triggers already sees the save
            // as successful.
            saved = true;
            base.AfterSave();
        }

        protected override void OnError()
        {
            base.OnError();

            // Cleared after the base error handling, so a failed save returns the source id and
            // falls back to the base navigation.
            saved = false;
        }

        protected override async Task AfterSaveNavigation()
        {
            if (saved)
            {
                // Goes up two pages to the details of the new copy, passing the current tab along
                // with the new id as "Added".
                await NavigateAsync("../../LocationDetails", ("SelectedTab", SelectedTab), ("Added", Item.Id));
            }
            else
            {
                await base.AfterSaveNavigation();
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                // Tells the page being returned to which location to show: the copy if it was
                // saved, otherwise the source.
                if (saved)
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
