/*
 * Drives the company list page. Tapping an entry logs it and opens the company details page with
 * its Id before the base handler runs. Adding a company is offered only when the command version
 * service lists SaveCompanyList version 1. It also requires the user's add right for Company, and
 * only then opens the new-company page.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class CompaniesPageViewModel : HierarchicalMasterDataViewModel<CompanyInfo, Company>
    {
        /// <summary>
        /// Right checker taken from the options at construction and consulted on every add request.
        /// </summary>
        private readonly IRightGuard rightGuard;

        public CompaniesPageViewModel(INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            HierarchicalMasterDataViewModelOptions<CompanyInfo, Company> options)
            : base(navigationService, hardwareNavigation, options)
        {
            this.rightGuard = options.RightGuard;
        }

        protected override async Task OnItemTapped(CompanyInfo item)
        { 
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");
                // Navigation happens before the base handler, so the base runs only once the
                // details page has been requested.
                await NavigateAsync("CompanyDetails", ("Id", item.Id));
                await base.OnItemTapped(item);
            }
        }

        protected override bool CanExecuteAddItemCommand()
        {
            // Checks a (command, version) pair, so the add command stays disabled unless version 1
            // of SaveCompanyList is present.
            return this.CommandVersionService.ContainsCommands((AcmpCommands.SaveCompanyList, 1));
        }

        protected override async Task OnAddItem()
        {
            using (Logger.TrackMethod())
            {
                // The right Id is looked up by entity type, here Company.
                if (!this.rightGuard.Check(RightIds.AddRights[typeof(Company)]))
                {
                    ShowDialog(TextResources.NoRight);
                    // Returning here skips both the navigation and the base add handler.
                    return;
                }

                await NavigateAsync("NewCompany");
                await base.OnAddItem();
            }
        }
    }
}
