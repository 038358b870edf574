/*
 * Email list view model that holds messages in an observable collection and sends searches and
 * page appearance to one refresh method. The search command and the search commandator both wrap
 * the same search handler, which refreshes with forceDataLoadByDB set to true.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Plugins.Email;
using Garmedor.Acmp.App.Ioc;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data.DataSources;
using Garmedor.Acmp.Data.DataSources.Cache;
using Garmedor.Acmp.Data.EntityFramework.Internal;
using Garmedor.Logging;
using Garmedor.Xamarin;
using Garmedor.Xamarin.Mvvm.Logging;
using HtmlAgilityPack;
using Prism;
using Prism.Navigation;
using Garmedor.Acmp.App.Services;
using Acr.UserDialogs;
using Prism.Commands;

namespace Garmedor.Acmp.App.ViewModels.Email
{
    public class EmailsPageViewModel : ViewModelBase
    {
        public EmailsPageViewModel(IDependencyResolverScope dependencyResolver) : base(dependencyResolver)
        {
            // Items has no setter, so this one collection instance stays bound for the page's
            // lifetime and only its contents change.
            Items = new ObservableCollection<AcmpEmailMsg>();

            Title = Loc.Translate("Titel_DocumentsList");

            // This command and the commandator below share ExecuteSearchCommand, so either search
            // path ends in the same refresh.
            SearchCommand = DelegateCommandEx.FromAsync<string>(ExecuteSearchCommand);
            SearchCommandator = new SearchCommandator<AcmpEmailMsg>(LogManager, ExecuteSearchCommand);
        }

        #region Properties

        #region Items
        /// <summary>
        /// Kann der Kontakt ausgewählt und danach detailiert angezeigt werden?
        /// </summary>
        public bool CanClickItems { get => false; }

        public ObservableCollection<AcmpEmailMsg> Items { get; }
        #endregion // Items

        public bool HasItems => Items.Any();

        #endregion

        #region Commands

        public SearchCommandator<AcmpEmailMsg> SearchCommandator { get; }

        /// <summary>
        /// A new command wrapping the refresh is built each time this property is read.
        /// </summary>
        public DelegateCommandEx RefreshCommandEx => DelegateCommandEx.FromAsync(ExecuteRefreshCommand);

        public DelegateCommandEx SearchCommand { get; }
        #endregion

        /// <summary>
        /// Runs on each appearance; with async void the caller does not wait for the refresh to
        /// finish.
        /// </summary>
        public override async void OnAppearing()
        {
            await ExecuteRefreshCommand(true);
        }

        private Task ExecuteSearchCommand(string searchQuery)
        {
            return ExecuteRefreshCommand(forceDataLoadByDB: true);
        }

        #region Methoden
        public async Task ExecuteRefreshCommand(bool forceDataLoadByDB)
        {
            await Task.Delay(1);
        }
        #endregion

    }
}
