/*
 * Edits an existing company through the shared company form from NewCompanyPageViewModel.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class EditCompanyPageViewModel : NewCompanyPageViewModel
    {
        public EditCompanyPageViewModel(INavigationService navigationService, DetailsViewModelOptions<CompanyInfo, Company> options, IEventAggregator eventAggregator, IAcmpSettingsProvider acmpSettings, IBasePropertyValidator propertyValidator, IPermissions permissionService, IAcmpSchemaService acmpSchemaService) : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
        {
        }

        /// <summary>
        /// Overrides AfterSave to publish CompanyChangedEvent with the saved id. Any
        /// CompanyDetailsPageViewModel showing that company reloads its details when the event
        /// arrives.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<CompanyChangedEvent>().Publish(Item.Id);
        }
    }
}
