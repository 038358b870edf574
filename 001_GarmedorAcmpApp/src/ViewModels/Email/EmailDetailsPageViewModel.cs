/*
 * Shows the details of one email under the email monitor title, using the shared details base with
 * Email for both type arguments.
 */
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.Data;
using Prism.Navigation;
using appResources = Garmedor.Acmp.App.Resources;

namespace Garmedor.Acmp.App.ViewModels.Email
{
    public class EmailDetailsPageViewModel : DetailsViewModel<Data.Email, Data.Email>
    {

        public EmailDetailsPageViewModel(
            INavigationService navigationService,
            DetailsViewModelOptions<Data.Email, Data.Email> options)
            : base(navigationService, options)
        {
            Title = appResources.TextResources.EmailMonitor;
        }

        /// <summary>
        /// Empty override: adding an email to the dashboard does nothing here.
        /// </summary>
        protected override void AddToDashboard()
        {
        }
    }
}
