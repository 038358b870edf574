/*
 * Lends the selected assets to a contact. The constructor sets up a select command that opens a
 * picker page and passes it a SelectContext. The picker's callback loads the chosen contact from
 * the data store and assigns LendTo on the main thread. The constructor also registers validators
 * for the contact, the lend date and the return date. Saving checks that something is selected and
 * that the fields are valid, removes disabled items, and builds one LendAsset per asset with the
 * same dates and contact. It then publishes a single request and either shows an error or
 * navigates back.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    using Acmp.PublicApi.Messages;
    using Prism.Commands;
    using Prism.Navigation;

    public class LendAssetPageViewModel : AssetRentalPageBaseViewModel
    {
        private ContactInfo lendTo;
        /// <summary>
        /// The lend date defaults to the current date and time when the view model is created.
        /// </summary>
        private DateTime? lendDate = DateTime.Now;
        private DateTime? estimatedReturnDate;

        public LendAssetPageViewModel(
            INavigationService navigationService,
            IBasePropertyValidator propertyValidator,
            BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> options)
            : base(navigationService, propertyValidator, options)
        {
            // Runs only while ActivityState.IsIdle is true.
            SelectCommand = new DelegateCommand<SelectContext>(async (context) =>
            {
                // Once the picker raises Handled, this refreshes every binding and then
                // unsubscribes itself, so repeated selections do not pile up handlers.
                void OnContactSelectHandled()
                {
                    RaisePropertyChanged(null);
                    context.Handled -= OnContactSelectHandled;
                }

                context.Handled += OnContactSelectHandled;

                // The context is added to the destination's own parameters under the key
                // "SelectContext".
                var navigationParameter = ("SelectContext", (object)context);
                await NavigateAsync(context.NavigationDestination, context.Parameters.Concat(new[] { navigationParameter }).ToArray());
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            SelectContext = new SelectContext(null, "SelectContact",
                async (data) =>
                {
                    // ConfigureAwait(false) means the code after this await may run off the UI
                    // thread, so the property assignment and the alert are both dispatched to the
                    // main thread.
                    var (ec, selectedContact) = await DataStoreProvider.GetDataStore<ContactInfo, IItemDataStore<Contact>>().GetItem(data.Id).ConfigureAwait(false);
                    if (ec.IsSuccessful)
                    {
                        global::Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                        {
                            LendTo = selectedContact;
                        });
                    }
                    else
                    {
                        global::Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                        {
                            await UserDialogs.AlertAsync(TextResources.Error_SelectContact);
                        });
                        // Logging happens right away on the current thread, while the alert is
                        // only queued.
                        Logger.LogError($"Error occured by selecting Contact: {ec.ToLocalizedString()}({ec.Value})");
                    }
                });

            PropertyValidator.Register(nameof(LendTo), (o) => o == null ? TextResources.Error_NoEmptyContact : null);
            PropertyValidator.Register(nameof(LendDate), (o) => o == null ? TextResources.Error_NoEmptyDate : null);
            PropertyValidator.Register(nameof(EstimatedReturnDate), (o) =>
            {
                // A null return date is accepted, and only calendar dates are compared. Lend on
                // the 10th and return on the 10th passes, but a return on the 9th fails. When
                // LendDate is null, the fallback is the return date plus one day, so any non-null
                // return date is reported as being before the lend date.
                if (o != null)
                    if (((DateTime)o).Date < (LendDate?.Date ?? ((DateTime)o).Date.AddDays(1)))
                        return TextResources.Error_EstimatedReturnDateBeforeLendDate;

                return null;
            });
        }

        public SelectContext SelectContext { get; }

        public DateTime? LendDate
        {
            get => lendDate;
            set => SetProperty(ref lendDate, value);
        }
        public ContactInfo LendTo
        {
            get => lendTo;
            set => SetProperty(ref lendTo, value);
        }
        public DateTime? EstimatedReturnDate
        {
            get => estimatedReturnDate;
            set => SetProperty(ref estimatedReturnDate, value);
        }

        public ICommand SelectCommand { get; }

        public override string AllAssetsUnableDialogText => TextResources.AllAssetsAreUnableToLend;
        public override string ConfirmDialogText => TextResources.AddAllAssetsFromCollections;
        public override bool RequiredIsLentStatus => false;
        public override string ItemsTitle => TextResources.LendAsset;
        public override string CollectionTitle => TextResources.LendCollection;

        public override async Task ExecuteSaveCommand()
        {
            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock())
            {
                // An empty selection is rejected before any field validation runs.
                var selectedItems = GetCollectionToUser();

                if (!selectedItems.Any())
                {
                    ShowDialog(TextResources.SelectAtLeastOneAsset);
                    return;
                }

                // The LendDate.Value and LendTo.Id reads further down depend on this check,
                // because the registered rules reject a null contact or lend date.
                if (!PropertyValidator.Validate(this))
                {
                    ShowDialog(TextResources.MandatoryFieldsNotFilled_Title);
                    return;
                }

                if (DisabledItems != null)
                {
                    // Disabled items are dropped only after validation, so if every selected item
                    // is disabled, the request is still sent with an empty list.
                    selectedItems = selectedItems.Except(DisabledItems);
                }

                var lendAssets = new List<LendAsset>();
                foreach (AssetInfo asset in selectedItems.Cast<AssetInfo>())
                {
                    lendAssets.Add(new LendAsset
                    {
                        AssetId = asset.Id,
                        EstimatedReturnDate = EstimatedReturnDate,
                        LentDate = LendDate.Value,
                        LentToContactId = LendTo.Id
                    });
                }

                // All assets go out in one request, and each LendAsset is converted to the public
                // API type by cast.
                var response = await AcmpService.PublishAsync<TLendAssetsResponse_V1>(new TLendAssetsRequest_V1
                {
                    LendAssets = lendAssets.Select(x => (Acmp.PublicApi.Data.TLendAsset_V1)x).ToList()
                });

                // A valid response provides the server's result code. Otherwise the app-level code
                // describing the transport failure is used.
                var errorCode = response.IsValidResponse ? response.Response.AcmpErrorCode : response.AppErrorCode as ErrorCode;
                if (errorCode.IsError)
                {
                    Logger.LogError($"Lending assets failed. ResultCode: {(int)errorCode}");
                    // Each kind of code is localized on its own. A code of any other type is
                    // logged without showing a dialog.
                    if (errorCode is AppErrorCode appErrorCode)
                        ShowDialog(appErrorCode.ToLocalizedString(), TextResources.Error);
                    else if (errorCode is AcmpResultCode acmpResultCode)
                        ShowDialog(acmpResultCode.ToLocalizedString(), TextResources.Error);
                }
                else
                {
                    // Goes back and passes a "Refresh" parameter with a null value.
                    await NavigationService.GoBackAsync(("Refresh", null));
                }
            }
        }
    }
}
