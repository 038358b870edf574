/*
 * Contact picker limited to contacts flagged IsUser; the remaining contacts then pass through the
 * base class's filtering.
 */
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.ViewModels.MasterData;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class SelectUsersViewModel : SelectMasterDataViewModel<ContactInfo, Contact>
    {
        public SelectUsersViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            HierarchicalMasterDataViewModelOptions<ContactInfo, Contact> options) :
            base(navigationService, hardwareNavigation, options)
        {
        }

        protected override IEnumerable<ContactInfo> Filter(IEnumerable<ContactInfo> items)
        {
            // Applied before base.Filter, so non-user contacts never reach the base logic.
            items = items.Where(i => i.IsUser);

            return base.Filter(items);
        }
    }
}
