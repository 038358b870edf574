/*
 * Reuses the ticket form of NewTicketPageViewModel to edit an existing ticket. It passes every
 * dependency unchanged to the base class and overrides only the two after-save hooks. After a save
 * it publishes the ticket's Id so other listeners can refresh, and it returns to the previous
 * page.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Plugin.Permissions.Abstractions;
using Prism.Events;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class EditTicketPageViewModel : NewTicketPageViewModel
    {
        public EditTicketPageViewModel(INavigationService navigationService,
                                       DetailsViewModelOptions<TicketInfo, Ticket> options,
                                       IEventAggregator eventAggregator,
                                       IAcmpSettingsProvider settingsProvider,
                                       IPermissions permissions,
                                       IBasePropertyValidator propertyValidator,
                                       IHelpdeskSettings helpdeskSettings,
                                       IConnectionSettings connectionSettings,
                                       IAcmpSchemaService schemaService,
                                       ITicketCustomFieldService ticketCustomFieldService,
                                       IThemeService themeService,
                                       IDialogServiceEx dialogService)
            : base(navigationService,
                   options,
                   eventAggregator,
                   settingsProvider,
                   permissions,
                   propertyValidator,
                   helpdeskSettings,
                   connectionSettings,
                   schemaService,
                   ticketCustomFieldService,
                   themeService,
                   dialogService)
        {
        }

        /// <summary>
        /// Publishes TicketChangedEvent with the saved ticket's Id through the event aggregator, so
        /// subscribers to that event learn which ticket changed.
        /// </summary>
        protected override void AfterSave()
        {
            EventAggregator.GetEvent<TicketChangedEvent>().Publish(Item.Id);
        }

        /// <summary>
        /// Goes back to the page that opened the editor, replacing the base class's after-save
        /// navigation.
        /// </summary>
        protected override async Task AfterSaveNavigation()
        {
            await NavigationService.GoBackAsync();
        }
    }
}
