/*
 * Starts a new ticket, either empty or from a template. When the server supports the template list
 * command and the template store holds any items, an action sheet asks the user. Choosing the
 * template option navigates to the template page, cancelling does nothing, and any other choice
 * runs the caller's default action.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Prism.Navigation;
using Unity;

namespace Garmedor.Acmp.App.Services
{
    public class NewTicketOrTemplateHandler
    {
        private readonly ICommandVersionService commandVersionService;
        private readonly TicketTemplateDataStore templateDataStore;
        private readonly INavigationService navigationService;
        private readonly IActivityState activityState;

        public NewTicketOrTemplateHandler(
            ICommandVersionService commandVersionService,
            TicketTemplateDataStore templateDataStore,
            INavigationService navigationService,
            IActivityState activityState)
        {
            this.commandVersionService = commandVersionService;
            this.templateDataStore = templateDataStore;
            this.navigationService = navigationService;
            this.activityState = activityState;
        }

        public async Task Handle(
            Func<Task> defaultAction,
            bool needsNavigationPage = false)
        {
            // A call made while busy returns at once without running anything. The busy block then
            // covers the whole method, including the default action.
            if (activityState.IsBusy)
                return;
            using (activityState.BusyBlock())
            {
                var hasTemplates =
                    commandVersionService.ContainsCommands((AcmpCommands.GetTicketTemplateList, 1))
                    && templateDataStore != null;

                if (hasTemplates)
                {
                    // Item2 of the store's result holds the items; an empty collection means no
                    // choice is offered and the default action runs.
                    hasTemplates =
                        (await templateDataStore.GetItems()).Item2.Any();
                }

                if (hasTemplates)
                {


                    var cancelText = TextResources.Cancel;
                    var templateText = TextResources.FromTemplate;

                    var action = await global::Xamarin.Forms.Application.Current.MainPage.DisplayActionSheet(
                        TextResources.NewTicket,
                        cancelText,
                        null,
                        TextResources.EmptyTicket,
                        templateText);

                    if (action == cancelText)
                    {
                        return;
                    }
                    if (action == templateText)
                    {
                        var path = "TicketTemplates";
                        // With needsNavigationPage, the path becomes "Nav/TicketTemplates".
                        if (needsNavigationPage)
                            path = "Nav/" + path;
                        await navigationService.NavigateAsync(path);

                        return;
                    }
                }

                await defaultAction.Invoke();
            }

        }
    }
}
