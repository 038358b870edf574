using System;
using System.Collections.Generic;

using System.Threading.Tasks;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Prism.Events;
using Prism.Navigation;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;

namespace Garmedor.Acmp.App.ViewModels.MasterData.CostCenters
{
    /// <summary>
    /// Copies an existing cost center: the loaded item gets a fresh Id so saving creates a new
    /// entry, and navigation afterwards depends on whether that save succeeded.
    /// </summary>
    public class DuplicateCostCenterPageViewModel : NewCostCenterPageViewModel
    {

        #region Attributes



        // Previous Guid of item has to be restored
        Guid oldGuid;

        // used to decide which page has to be navigated
        bool saved;

        #endregion
       
        #region ctor
        public DuplicateCostCenterPageViewModel(INavigationService navigationService,
            DetailsViewModelOptions<CostCenterInfo, CostCenter> options,
            IEventAggregator eventAggregator,
            IAcmpSettingsProvider acmpSettings,
            IBasePropertyValidator propertyValidator,
            IPermissions permissionService,
            IAcmpSchemaService acmpSchemaService) :
            base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
        }

        #endregion

        #region AcmpViewModelBase-Overrides  

        protected override async Task OnDetailsLoaded()
        {
            // The base load must run first so Item holds the source entry before its Id is
            // swapped.
            await base.OnDetailsLoaded();

            // save old Id to reset as Parameter to select the correspondent entry in the list view
            oldGuid = Item.Id;

            // generate new Id, so the item will be saved as a new entry
            Item.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Clears the contact persons and members of the copy before saving
        /// </summary>
        protected override Task<bool> BeforeSave()
        {
            // The copy starts with no contact persons and no members; both lists are replaced with
            // empty ones before every save.
            Item.ContactPersons = new List<MasterDataContactLink>();
            Item.Members = new List<ContactInfo>();

            return base.BeforeSave();
        }

        /// <summary>
        /// Marks the entry as saved, so the details page is navigated afterwards.
        /// </summary>
        protected override void AfterSave()
        {
            // Set before the base call so the flag is already true when the base save handling
            // continues.
            saved = true;

            base.AfterSave();
        }

        protected override void OnError()
        {
            // Resetting after the base call leaves the flag false for any navigation that follows
            // a failed save.
            base.OnError();

            saved = false;
        }

        #endregion

        #region AcmpEditNewPageViewModel Overrides

        /// <summary>
        /// Differentiates between navigation after saving if new or edited entry was saved
        /// </summary>
        /// <returns></returns>
        protected override async Task AfterSaveNavigation()
        {
            // Only a successful save opens the details of the new copy; otherwise the inherited
            // navigation runs.
            if (saved)
            {
                // "Added" carries the new Id, while the selected tab is passed on unchanged.
                await NavigateAsync("../../CostCenterDetails",
                       ("SelectedTab", SelectedTab),
                       ("Added", Item.Id));
            }
            else
            {
                await base.AfterSaveNavigation();
            }
        }

        /// <summary>
        /// Passes the Id of the entry for the app to select in the overview list view.
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Without parameters there is nowhere to put the Id, so only the base handling runs.
            if (parameters != null)
            {
                // After a save the list selects the new copy; otherwise it reselects the source
                // entry through its original Id.
                if (saved)
                    // add the new cost center Id to the parameters, it has to be selected in the list view
                    parameters.Add("Id", Item.Id);
                else
                    parameters.Add("Id", oldGuid);
            }

            base.OnNavigatedFrom(parameters);
        }

        #endregion
    }
}
