/*
 * Lists contracts in a hierarchical master-data view and opens the ContractDetails page for the
 * tapped contract, passing its Id as "Id". Multi-select is switched off in the constructor.
 */
using System;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    /// <summary>
    /// Display a list of all Contracts available in ACMP
    /// </summary>
    public class ContractsPageViewModel : HierarchicalMasterDataViewModel<ContractInfo, Contract>
    {
        #region Life Cycle

        public ContractsPageViewModel(INavigationService navigationService, 
            IHardwareNavigation hardwareNavigation, 
            HierarchicalMasterDataViewModelOptions<ContractInfo, Contract> options) 
            : base(navigationService, hardwareNavigation, options)
        {
            AllowMultiSelect = false;
        }

        protected override async Task OnItemTapped(ContractInfo item)
        {
            using(Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");
                // The details page is pushed first and the base tap handling runs only after that
                // navigation has finished.
                await NavigateAsync("ContractDetails", ("Id", item.Id));
                await base.OnItemTapped(item);
            }
        }
        #endregion
    }
}
