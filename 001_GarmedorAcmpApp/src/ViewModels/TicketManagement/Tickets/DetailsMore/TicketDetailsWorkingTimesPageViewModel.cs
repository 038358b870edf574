/*
 * Lists the working times booked on one ticket and lets them be opened, added or deleted. The
 * ticket arrives as a navigation parameter and starts the search. Search criteria and new or
 * deleted entries are all tied to that ticket's id. Adding and deleting are disabled while the
 * ticket is closed or unknown. Deleting asks for confirmation, checks the delete right, removes
 * the selected entries through the data store and then refreshes the list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets.DetailsMore
{
    public class TicketDetailsWorkingTimesPageViewModel : OverviewListViewModel<TicketWorkingTime, TicketWorkingTime, TicketWorkingTimeSearchCriteria>
    {
        private             Ticket              ticket     = null;
        private             IRightGuard         rightGuard = null;

        /// <summary>
        /// Starts true, so add and delete stay disabled until a ticket is received and found open.
        /// </summary>
        private bool isTicketClosed = true;

        public TicketDetailsWorkingTimesPageViewModel(INavigationService                                    navigationService,
                                                      IHardwareNavigation                                   hardwareNavigation,
                                                      BaseListDataViewModelOptions<TicketWorkingTime, TicketWorkingTime, TicketWorkingTimeSearchCriteria> options) 
            : base(navigationService, hardwareNavigation, options)
        {
            rightGuard = options.RightGuard;
        }
        
        protected override Task OnItemTapped(TicketWorkingTime item)
        {
            // The details page gets the entry id and the owning ticket.
            return NavigateAsync(name: "TicketWorkingTimeDetails",
                                 parameters: new (string, object)[]
                                 {
                                     ("Id",        item.Id),
                                     ("Parent",    ticket)
                                 });
        }
        
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            
            // check missing command version
            if (!CommandVersionService.ContainsCommands((    AcmpCommands.GetTicketWorkingTimeList, 1)))
            {
                // cancel, missing mandatory command
                ShowDialog(TextResources.Error_MandatoryCommand, TextResources.MissingMandatory);
                await NavigationService.GoBackAsync();
            }
            
            if(parameters.TryGetValue<Ticket>(NavigationConsts.Parameters.Item, out var value))
            {
                if (value == null)
                {
                    ShowDialog(TextResources.MissingParent, TextResources.Error);
                    await NavigationService.GoBackAsync();
                }

                ticket = value;

                // Runs after ticket is set, so CreateCriteria builds the search with this ticket's
                // id.
                SearchCommand.Execute(null);
            }
            
            // Counts as closed when its state id is the closed-status id or when no ticket was
            // passed.
            isTicketClosed = ticket?.State?.Id == TicketStatus.TicketClosedId || ticket == null;
                        
            AllowMultiSelect = !isTicketClosed;

            // Both commands' CanExecute depends on isTicketClosed, so they must be re-queried
            // after it changes.
            AddItemCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            
            RaisePropertyChanged();
        }
        
        protected override bool CanExecuteDeleteCommand() => !isTicketClosed;
        
        protected override bool CanExecuteAddItemCommand() => !isTicketClosed;
        
        protected override async Task OnAddItem()
        {
            // ticket is non-null here because adding is disabled when there is no ticket. The new
            // entry starts blank, tied to this ticket id.
            await NavigateAsync(name: "NewWorkingTimes",
                                parameters: (NavigationConsts.Parameters.Item, new TicketWorkingTimeWrapper { TicketID = ticket.Id, WorkingTime = new TicketWorkingTime() }));

            await base.OnAddItem();
        }
        
        public override async Task ExecuteDeleteCommand()
        {
            using (Logger.TrackMethod())
            {
                // The number of selected items is shown in the confirmation text.
                bool result = await UserDialogs.ConfirmAsync(string.Format(TextResources.ConfirmationNeeded_DeleteItems, SelectedItems.Count),
                                                             TextResources.ConfirmationNeeded,
                                                             TextResources.Yes,
                                                             TextResources.No);

                if (result)
                {
                    // If another operation is running, nothing is deleted, but the list is still
                    // refreshed below.
                    if (ActivityState.IsIdle)
                    {
                        using (ActivityState.BusyBlock())
                        {
                            // Without the delete right for working times, the method returns
                            // inside the busy block and skips the refresh.
                            if (!rightGuard.Check(RightIds.DeleteRights[typeof(TicketWorkingTime)]))
                            {
                                ShowDialog(TextResources.NoRight);
                                return;
                            }

                            // create request
                            var itemsToDelete = SelectedItems.Cast<TicketWorkingTime>()
                                                             .Select(x => new TicketWorkingTimeWrapper { WorkingTime = x, TicketID = ticket.Id })
                                                             .ToArray();

                            // delete items
                            var resultCode = await DataStoreProvider.GetDataStore<TicketWorkingTimeWrapper, IDeleteableDataStore<TicketWorkingTimeWrapper>>().DeleteItems(itemsToDelete);

                            // Element-not-found is treated like success because the entries are
                            // gone anyway. Error codes that are not AcmpResultCode also go on to
                            // OnItemsDeleted.
                            if (resultCode.IsError && resultCode is AcmpResultCode && resultCode != AcmpResultCode.ErrorElementNotFound)
                            {
                                ShowDialog(resultCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                            }
                            else
                            {
                                await OnItemsDeleted(itemsToDelete.Select(x => x.WorkingTime));
                            }
                        }
                    }

                    // Runs after every confirmed delete that was not stopped by the rights check,
                    // including after an error dialog.
                    await ExecuteRefreshCommand();
                }
            }
        }
        
        protected override TicketWorkingTimeSearchCriteria CreateCriteria(string searchText)
        {
            // With no ticket, TicketId is Guid.Empty, which the two checks below treat as having
            // no ticket filter.
            return new TicketWorkingTimeSearchCriteria
            {
                TicketId = ticket?.Id ?? Guid.Empty,
                Text = searchText
            };
        }

        protected override bool IsSearchCriteriaEmpty(TicketWorkingTimeSearchCriteria criteria)
        {
            // Example: a criteria object with an empty TicketId and empty text counts as empty. A
            // set TicketId or any text makes it non-empty.
            return criteria is null || (criteria.TicketId == Guid.Empty && string.IsNullOrEmpty(criteria.Text));
        }
        
        protected override bool ShouldSearch(TicketWorkingTimeSearchCriteria searchCriteria)
        {
            // For non-null criteria this is the inverse of IsSearchCriteriaEmpty. It searches when
            // a ticket id or a search text is present; null never searches.
            return searchCriteria is null ? false : searchCriteria.TicketId != Guid.Empty || !string.IsNullOrEmpty(searchCriteria.Text);
        }
    }
}
