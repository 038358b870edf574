/*
 * Company picker that can narrow its list to a single CompanyKind. A CompanyKindToShow navigation
 * parameter turns the kind filter on. Filter then keeps only companies whose CompanyKinds include
 * that kind, and the base filter runs on the rest.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using System.Linq;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    public class SelectCompanyViewModel : SelectMasterDataViewModel<CompanyInfo, Company>
    {
        /// <summary>
        /// Until a CompanyKindToShow parameter arrives, the kind filter is off and all companies
        /// pass.
        /// </summary>
        private CompanyKind companyKindToShow = CompanyKind.Undefined;
        private bool ignoreCompanyKind = true;

        public SelectCompanyViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            HierarchicalMasterDataViewModelOptions<CompanyInfo, Company> options)
            : base(navigationService, hardwareNavigation, options)
        {
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Logger.LogObject(parameters, "Navigating to");
            base.OnNavigatedTo(parameters);

            // The parameter is read after the base navigation handling. Once set, the filter stays
            // on for this instance.
            if (parameters.ContainsKey("CompanyKindToShow"))
            {
                companyKindToShow = (CompanyKind)parameters["CompanyKindToShow"];
                ignoreCompanyKind = false;
            }
        }

        protected override System.Collections.Generic.IEnumerable<CompanyInfo> Filter(System.Collections.Generic.IEnumerable<CompanyInfo> items)
        {
            if (!ignoreCompanyKind)
            {
                // For example, with CompanyKindToShow set, a company with no kinds is dropped
                // before the base filter sees it.
                return base.Filter(items.Where(x => x.CompanyKinds.Contains(companyKindToShow)));
            }

            return base.Filter(items);
        }
    }
}
