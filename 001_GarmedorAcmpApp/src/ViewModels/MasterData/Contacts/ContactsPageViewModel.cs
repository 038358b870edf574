/*
 * Backs the contact list page: it reloads whenever a contact is changed, added or deleted
 * elsewhere, and opens the detail page for a tapped contact. Adding and deleting are each gated
 * twice, first by a server command version and then by a user right. Deleting is split by contact
 * kind. A selection with no IsUser contacts takes the base delete flow. A selection made only of
 * such contacts is refused with a message. In a mixed selection the user confirms with counts, and
 * only the other contacts go to the data store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Events;
using Prism.Navigation;
using Constants = Garmedor.Acmp.Data.Constants;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
    public class ContactsPageViewModel : HierarchicalMasterDataViewModel<ContactInfo, Contact>
    {
        private readonly IRightGuard rightGuard;

        public ContactsPageViewModel(INavigationService navigationService, IHardwareNavigation hardwareNavigation,
            IEventAggregator eventAggregator, IRightGuard rightGuard,
            HierarchicalMasterDataViewModelOptions<ContactInfo, Contact> options)
            : base(navigationService, hardwareNavigation, options)
        {
            this.rightGuard = rightGuard;
            // Each event only reloads the list and ignores its payload, so any change to any
            // contact triggers a full refresh.
            eventAggregator.GetEvent<ContactChangedEvent>().Subscribe(async _ => await Refresh());
            eventAggregator.GetEvent<ContactAddedEvent>().Subscribe(async _ => await Refresh());
            eventAggregator.GetEvent<ContactDeletedEvent>().Subscribe(async _ => await Refresh());
        }

        protected override async Task OnItemTapped(ContactInfo item)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item", Garmedor.Logging.LogEntryLevel.Debug, Garmedor.Logging.LoggerConstants.ObjectDumpDefaultMaxDepth);
                // Only the tapped item's Id is handed to the detail page.
                await NavigateAsync("ContactDetails", ("Id", item.Id));
                await base.OnItemTapped(item);
            }
        }

        protected override bool CanExecuteAddItemCommand()
        {
            // Adding is offered only when the server supports version 2 of the save command; the
            // add right is checked later, in OnAddItem.
            return CommandVersionService.ContainsCommands((AcmpCommands.SaveContacts, 2));
        }

        protected override bool CanExecuteDeleteCommand()
        {
            // Deleting needs version 1 of the delete command; in the mixed-selection path below,
            // the delete right is checked only after the user confirms.
            return CommandVersionService.ContainsCommands((AcmpCommands.DeleteContacts, 1));
        }

        protected override async Task OnAddItem()
        {
            using (Logger.TrackMethod())
            {
                // Without the add right the user sees a message and no page is opened.
                if (!rightGuard.Check(Data.Constants.RightIds.AddRights[typeof(Data.Contact)]))
                {
                    ShowDialog(TextResources.NoRight);
                    return;
                }

                await NavigateAsync("NewContact");
                await base.OnAddItem();
            }
        }

        public override async Task ExecuteDeleteCommand()
        {
            using (Logger.TrackMethod())
            {
                var usersToDelete = SelectedItems.Cast<ContactInfo>().ToList();
                // Contacts with IsUser set are blocked from deletion here.
                var blockedContacts = usersToDelete.Where(u => u.IsUser).ToArray();
                if (!blockedContacts.Any())
                {
                    await base.ExecuteDeleteCommand();
                    return;
                }

                // wenn nur AcmpContact gewählt wird gar keine Action im dialog anzeigen und Info, das diese Aktion nicht ausgeführt werden kann
                if (blockedContacts.Length == usersToDelete.Count)
                {
                    ShowDialog(TextResources.CantDelete_OnlyAcmpUserContacts_Selected);
                    return;
                }

                // Example: 5 selected, 2 of them with IsUser, gives 3 deletable. The confirmation
                // text is then formatted with 2, 5 and 3, because SelectedItems still holds all 5
                // while usersToDelete is trimmed below.
                var deletableContacts = usersToDelete.Count - blockedContacts.Length;

                foreach (var contact in blockedContacts)
                    usersToDelete.Remove(contact);

                if (await UserDialogs.ConfirmAsync(
                    string.Format(TextResources.Confirmation_DeleteContact_Deletable, blockedContacts.Length,
                        SelectedItems.Count, deletableContacts),
                    TextResources.ConfirmationNeeded, TextResources.Yes, TextResources.No))
                {
                    // As in the base delete flow, nothing is deleted while another action is busy.
                    if (ActivityState.IsIdle)
                        using (ActivityState.BusyBlock())
                        {
                            if (!rightGuard.Check(Data.Constants.RightIds.DeleteRights[typeof(Data.Contact)]))
                            {
                                ShowDialog(TextResources.NoRight);
                                return;
                            }

                            var result = await DataStoreProvider.GetDataStore<ContactInfo, IDeleteableDataStore<ContactInfo>>()
                                .DeleteItems(usersToDelete.ToArray());
                            // Only a failing AcmpResultCode other than ErrorElementNotFound shows
                            // an error. A not-found result falls through to OnItemsDeleted, so
                            // those items are still treated as gone.
                            if (result.IsError && result is AcmpResultCode && result != AcmpResultCode.ErrorElementNotFound)
                                ShowDialog(result.ToLocalizedString(), TextResources.Error, TextResources.OK);
                            else
                                await OnItemsDeleted(usersToDelete);
                        }

                    // Runs after every confirmed attempt, even when the idle check skipped the
                    // delete, but not after the missing-right return above.
                    await ExecuteRefreshCommand();
                }
            }
        }
    }
}
