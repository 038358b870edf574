/*
 * Backs a dialog that loads one contact by the Guid passed under "Id" and lets the user pick one
 * of its phone numbers to dial. OnDialogOpened fetches the contact through the data store
 * provider, fills AvailablePhones with "label - number" strings and raises change notifications.
 * The view writes the chosen entry into SelectedPhoneNumber, whose setter strips the label and
 * opens the phone dialer. If the load fails or the contact has no phone, it raises RequestClose
 * and queues an alert to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using resources = Garmedor.Acmp.App.Resources;

namespace Garmedor.Acmp.App.ViewModels.Dialogs
{
    public class CallContactDialogViewModel : BindableBase, IDialogAware
    {
        /// <summary>
        /// Set by TryGetValue in OnDialogOpened and then used as the key for the contact lookup.
        /// </summary>
        private Guid contactId;
        private IDataStoreProvider dataStoreProvider;
        private IUserDialogs dialogService;

        public event Action<IDialogParameters> RequestClose;

        public ICommand CloseCommand { get; }

        public string SelectedPhoneNumber
        {
            // Always reads as null, so the view never sees a stored selection; a selection only
            // triggers the dial in the setter.
            get => null;

            set
            {                
                if (string.IsNullOrEmpty(value) == false)
                {
                    // Takes the text after the first " - ": "Work - 555 123" has the separator at
                    // index 4, so Substring(7) dials "555 123"; without a separator the whole
                    // value is dialed.
                    var separatorIndex = value.IndexOf(" - ", StringComparison.Ordinal);
                    var number = separatorIndex >= 0 ? value.Substring(separatorIndex + 3) : value;
                    PhoneDialer.Open(number);
                }
            }
        }

        public bool DetailLoaded { get; private set; }

        public List<string> AvailablePhones { get; set; }

        public bool CanCloseDialog()
        {
            return true;
        }

        public CallContactDialogViewModel(
            IDataStoreProvider dataStoreProvider,
            IUserDialogs dialogService)
        {
            this.dataStoreProvider = dataStoreProvider;
            this.dialogService = dialogService;

            CloseCommand = new DelegateCommand(() => RequestClose?.Invoke(null));
        }


        public void OnDialogClosed()
        {
        }

        public async void OnDialogOpened(IDialogParameters parameters)
        {
            if(parameters.TryGetValue<Guid>("Id", out contactId) == true)
            {
                var detailsResult = await dataStoreProvider.GetDataStore<Data.ContactInfo, IItemDataStore<Data.Contact>>()
                    .GetItem(contactId);

                if (detailsResult.Item1.IsSuccessful == true)
                {
                    if (detailsResult.item.HasPhoneNumber == false)
                    {
                        // Raises the close request first, then queues the alert to the main
                        // thread.
                        RequestClose?.Invoke(null);
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await this.dialogService.AlertAsync(resources.TextResources.ContactHasNoPhone, resources.TextResources.Error, resources.TextResources.OK);
                        });
                    }

                    this.DetailLoaded = true;
                    // Entries follow the order Phone, Phone2, Phone3, Phone4, skipping each that
                    // is null or empty. Each reads "label - number" so the SelectedPhoneNumber
                    // setter can split it.
                    this.AvailablePhones = new List<string>();
                    if(string.IsNullOrEmpty(detailsResult.item.Phone) == false)
                    {
                        this.AvailablePhones.Add($"{resources.TextResources.Phone} - {detailsResult.item.Phone}");
                    }
                    if (string.IsNullOrEmpty(detailsResult.item.Phone2) == false)
                    {
                        this.AvailablePhones.Add($"{resources.TextResources.Phone2} - {detailsResult.item.Phone2}");
                    }
                    if (string.IsNullOrEmpty(detailsResult.item.Phone3) == false)
                    {
                        this.AvailablePhones.Add($"{resources.TextResources.Phone3} - {detailsResult.item.Phone3}");
                    }
                    if (string.IsNullOrEmpty(detailsResult.item.Phone4) == false)
                    {
                        this.AvailablePhones.Add($"{resources.TextResources.Phone4} - {detailsResult.item.Phone4}");
                    }
                    // DetailLoaded and AvailablePhones raise no notification of their own, so
                    // bindings only see the new values through these explicit calls.
                    RaisePropertyChanged(nameof(this.DetailLoaded));
                    RaisePropertyChanged(nameof(this.AvailablePhones));

                }
                else
                {
                    // Load failed: close the dialog and alert with the localized text of the
                    // result.
                    RequestClose?.Invoke(null);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await this.dialogService.AlertAsync(detailsResult.Item1.ToLocalizedString(), resources.TextResources.Error, resources.TextResources.OK);
                    });
                }
            }
        }
    }
}
