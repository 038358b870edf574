/*
 * Lets the user return lent assets. The base class supplies the asset list and the selection, and
 * this view model adds a return date, checks it against the lent dates, and sends one return
 * request for the selected assets. The date starts at the current time and is moved to the latest
 * lent date once loading completes. Each change to the date re-evaluates whether Save can run.
 * Save validates the input, builds the request, shows a dialog for any failure, and otherwise
 * navigates back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Services.Assets;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Utility;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class ReturnAssetPageViewModel : AssetRentalPageBaseViewModel
    {
        public ReturnAssetPageViewModel(INavigationService navigationService, AssetDataStore assetDataStore, AssetCollectionDataStore assetCollectionDataStore, IBasePropertyValidator propertyValidator, BaseListDataViewModelOptions<AssetInfo, Asset, Garmedor.Acmp.App.Libs.Models.Search.AssetSearchCriteria> options)
            : base(navigationService, propertyValidator, options)
        {
            // The rule rejects a missing date. It also rejects any date earlier than the lent date
            // of a selected asset that is still lent. Only the day part is compared, so a return
            // on the lending day passes.
            PropertyValidator.Register(nameof(ReturnDate), obj =>
            {
                if (obj is null) return TextResources.Error_NoEmptyDate;
                if (obj is DateTime dt)
                {
                    if (GetCollectionToUser().Cast<AssetInfo>().Any(ai => ai.RentalInfo.IsLent && ai.RentalInfo.LentDate.Date > dt.Date))
                    {
                        return TextResources.Error_ReturnDateBeforeLentDate;
                    }
                }

                return null;
            });
        }

        public override void OnLoadCompleted()
        {
            base.OnLoadCompleted();

            if (AssetsList.Count > 0)
            {
                // Picks the latest lent day among the loaded assets, so the default date passes
                // the validator. An asset without rental info counts as the current time,
                // including the time of day. Example: assets lent three days ago and yesterday
                // give yesterday at midnight.
                ReturnDate = AssetsList.Max(ai => ai.RentalInfo?.LentDate.Date ?? DateTime.Now);
            }
        }

        private DateTime? returnDate = DateTime.Now;

        public DateTime? ReturnDate
        {
            get => returnDate;
            set
            {
                SetProperty(ref returnDate, value);
                // Re-queries CanExecuteSave, which runs the validator again, so an invalid date
                // disables Save at once.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }


        public bool IsSaveEnabled { get; private set; } = true;

        public override string AllAssetsUnableDialogText => TextResources.AllAssetsAreUnableToReturn;
        public override string ConfirmDialogText => TextResources.ReturnAllAssets;
        public override bool RequiredIsLentStatus => true;
        public override string ItemsTitle => TextResources.ReturnAsset;
        public override string CollectionTitle => TextResources.ReturnCollection;

        public override async Task ExecuteSaveCommand()
        {
            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock())
            {
                var toReturn = GetCollectionToUser();

                if (!toReturn.Any())
                {
                    ShowDialog(TextResources.SelectAtLeastOneAsset);
                    return;
                }

                if (!PropertyValidator.Validate(this))
                {
                    ShowDialog(PropertyValidator.GetErrorMessage(this));
                    return;
                }

                var l = new List<ReturnAsset>();

                // Disabled items are removed only after the empty-selection check and validation,
                // so they are left out of the request.
                if (DisabledItems != null)
                {
                    toReturn = toReturn.Except(DisabledItems);
                }

                foreach (var ai in toReturn.Cast<AssetInfo>())
                {
                    l.Add(new ReturnAsset
                    {
                        Id = ai.Id,
                        LentReturnDate = ReturnDate.Value
                    });
                }


                var response = await AcmpService.PublishAsync<TReturnAssetsResponse_V1>(new TReturnAssetsRequest_V1
                { ReturnAssets = l.Select(x => (TReturnAsset_V1)x).ToList() });

                // A valid response carries the server's result code; otherwise the app-side code
                // is used.
                ErrorCode error = response.IsValidResponse
                    ? response.Response.AcmpErrorCode
                    : response.AppErrorCode;

                if (error.IsError)
                {
                    Logger.LogError($"Returning assets failed. ResultCode: {(int)error}");
                    // Only these two code kinds get a localized dialog. Any other error kind is
                    // only logged.
                    if (error is AppErrorCode appError)
                    {
                        ShowDialog(appError.ToLocalizedString(), TextResources.Error);
                    }
                    else if(error is AcmpResultCode acmpResultCode)
                    {
                        ShowDialog(acmpResultCode.ToLocalizedString(), TextResources.Error);
                    }
                    
                    return;
                }

                // This is reached only on success, and it passes the Refresh key back to the
                // previous page.
                await NavigationService.GoBackAsync((NavigationConsts.Parameters.Refresh, null));
            }
        }

        public override bool CanExecuteSave()
        {
            return PropertyValidator.Validate(this) && base.CanExecuteSave();
        }
    }
}
