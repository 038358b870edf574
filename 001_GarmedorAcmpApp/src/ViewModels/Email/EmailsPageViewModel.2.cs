/*
 * Lists emails with plain text search. Tapping an email opens the details page and passes the
 * email under the "Details" parameter.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using appResources = Garmedor.Acmp.App.Resources;

namespace Garmedor.Acmp.App.ViewModels.Email
{
    public class EmailsPageViewModel : OverviewListViewModel<Data.Email, Data.Email, TextSearchCriteria>
    {
        public EmailsPageViewModel(
            INavigationService navigationService,
            IHardwareNavigation hardwareNavigation,
            BaseListDataViewModelOptions<Data.Email, Data.Email, TextSearchCriteria> options)
            : base(navigationService, hardwareNavigation, options)
        {
            Title = appResources.TextResources.EmailMonitor;
        }

        protected override async Task OnItemTapped(Data.Email item)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");

                // The details navigation is awaited before the base tap handling runs.
                await NavigateAsync("EmailDetails", ("Details", item));

                await base.OnItemTapped(item);
            }
        }

        protected override bool ShouldSearch(TextSearchCriteria searchCriteria)
        {
            // Returns true for every criteria, empty text included.
            return true;
        }

        protected override bool IsSearchCriteriaEmpty(TextSearchCriteria criteria)
        {
            // Null or empty text counts as empty; text made only of whitespace does not.
            return string.IsNullOrEmpty(criteria.Text);
        }

        protected override TextSearchCriteria CreateCriteria(string searchText)
        {
            // Wraps the raw search text without trimming it.
            return new TextSearchCriteria()
            {
                Text = searchText
            };
        }
    }
}
