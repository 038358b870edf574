/*
 * Builds the copy of an existing company. It reuses the company form from NewCompanyPageViewModel:
 * the source company is loaded, gets a fresh id, and members and contact persons are emptied
 * before saving. A saved flag is set in AfterSave and cleared in OnError. AfterSaveNavigation and
 * OnNavigatedFrom read it to choose between the new id and the source id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using Garmedor.Acmp.Data.Constants;
using Prism.Navigation.Xaml;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class DuplicateCompanyPageViewModel : NewCompanyPageViewModel
    {

        Guid oldGuid;
        bool saved;

        public DuplicateCompanyPageViewModel(INavigationService navigationService, DetailsViewModelOptions<CompanyInfo, Company> options, IEventAggregator eventAggregator, IAcmpSettingsProvider acmpSettings, IBasePropertyValidator propertyValidator, IPermissions permissionService, IAcmpSchemaService acmpSchemaService) : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
        }

        protected override async Task OnDetailsLoaded()
        {
            await base.OnDetailsLoaded();
            // The source id is kept for the case where the user leaves without a successful save.
            this.oldGuid = Item.Id;
            // A new Guid makes the save go out under a different id from the copied company.
            Item.Id = Guid.NewGuid();
        }

        protected override void AfterSave()
        {
            this.saved = true;
            base.AfterSave();
        }

        protected override void OnError()
        {
            base.OnError();
            saved = false;
        }

        protected override Task<bool> BeforeSave()
        {
            // The copy carries no contact persons or members, whatever the source company had.
            Item.ContactPersons = new List<MasterDataContactLink>();
            Item.Members = new List<ContactInfo>();
            return base.BeforeSave();  
        }

        protected override async Task AfterSaveNavigation()
        {
            if (saved)
            {
                // After a successful save, this goes two levels up to CompanyDetails with the
                // current tab and the new id passed as Added.
                await NavigateAsync("../../CompanyDetails", ("SelectedTab", SelectedTab), ("Added", Item.Id));
            }
            else
            {
                await base.AfterSaveNavigation();
            }
            
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The page being returned to gets the copy's id after a save, otherwise the source id,
            // so it shows an existing company in both cases.
            if (parameters != null)
            {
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
