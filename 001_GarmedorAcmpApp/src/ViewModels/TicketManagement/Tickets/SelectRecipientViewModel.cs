/*
 * Contact picker for recipients: before the base filtering runs, it removes every contact whose
 * Email is null or empty, so only addressable contacts can be chosen.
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
    public class SelectRecipientViewModel : SelectMasterDataViewModel<ContactInfo, Contact>
    {
        public SelectRecipientViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            HierarchicalMasterDataViewModelOptions<ContactInfo, Contact> options) :
            base(navigationService, hardwareNavigation, options)
        {
        }

        protected override IEnumerable<ContactInfo> Filter(IEnumerable<ContactInfo> items)
        {
            // Runs ahead of base.Filter, so the base logic only sees contacts that have an email
            // address.
            items = items.Where(i => !string.IsNullOrEmpty(i.Email));

            return base.Filter(items);
        }
    }
}
