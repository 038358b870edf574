/*
 * Backs the detail page of a ticket text module, built on the generic details view model for
 * TicketTextModuleInfo and TicketTextModule. AddCommand sends the shown item back down the
 * navigation stack. Leaving the page flags its state to be kept, and arriving without an Id sends
 * the user straight back.
 */
using Prism.Navigation;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Libs.Extensions;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.HdTextModules
{
	public class HdTextModuleDetailsPageViewModel : DetailsViewModel<TicketTextModuleInfo,TicketTextModule>
	{
		public System.Windows.Input.ICommand AddCommand { get; }
		public HdTextModuleDetailsPageViewModel ( INavigationService navigationService, DetailsViewModelOptions<TicketTextModuleInfo,TicketTextModule> options ) : base ( navigationService, options )
		{
			// "../../" pops two pages, and the page underneath receives the current Item under the
			// "TextModule" key.
			AddCommand = new Prism.Commands.DelegateCommand(async () => await NavigationService.NavigateAsync("../../", ("TextModule", Item)));
		}

		protected override void AddToDashboard()
		{

		}
		
		public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // The key is checked first so it is added only once; its value is null, so only the
            // key's presence carries meaning.
            if (!parameters.ContainsKey("PreserveState"))
                parameters.Add("PreserveState",null);
        }


		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
            using (Logger.TrackMethod()) {
                Logger.LogObject ( parameters, "Navigating to" );

                base.OnNavigatedTo ( parameters );

                // Runs after the base has processed the parameters; if there is still no Id, there
                // is nothing to show, so the page returns.
                if ( ! Id.HasValue ) {
                    await NavigationService.GoBackAsync ();
                }
            }
        }
	}
}
