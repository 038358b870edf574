/*
 * Builds the nine pickers an asset form uses to choose related records. Each SelectContext
 * receives the asset, a target name, optional navigation parameters for the three company pickers,
 * and a callback that gets the chosen item's Id and Name. The plain pickers copy Id and Name onto
 * the asset and finish synchronously. The asset collection and contact pickers instead load the
 * full record from the data store. On success they carry its location, department and cost center
 * over to the asset, and the collection picker also carries over its contact. On failure they
 * alert the user and log the code.
 */
using System;
using System.Threading.Tasks;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Xamarin.Prism;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Libs.Interfaces;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Logging;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class SelectContexts
    {
        public SelectContext AssetCollection { get; }
        public SelectContext Contact { get; }
        public SelectContext Location { get; }
        public SelectContext Department { get; }
        public SelectContext CostCenter { get; }
        public SelectContext Manufacturer { get; }
        public SelectContext Vendor { get; }
        public SelectContext ServicePartner { get; }
        public SelectContext Contract { get; }


        public SelectContexts(Asset asset, AssetViewModel assetViewModel, IDataStoreProvider dataStoreProvider, IUserDialogs userDialogs, ILogger logger)
        {
            AssetCollection = new SelectContext(asset, "SelectAssetCollection", async data =>
            {
                using (logger.TrackMethod())
                {
                    // ConfigureAwait(false) lets the rest of the callback continue off the
                    // captured context, which is why the failure alert below is posted to the main
                    // thread.
                    var result = await dataStoreProvider.GetDataStore<AssetCollectionInfo, IItemDataStore<AssetCollection>>().GetItem(data.Id).ConfigureAwait(false);

                    // GetItem returns a pair: the result code first and the loaded collection
                    // second. The collection is read only on success.
                    ErrorCode errorCode = result.Item1;
                    AssetCollection col = result.Item2;

                    if (errorCode.IsSuccessful)
                    {
                        // The asset stores the Id, while the view model gets the display name.
                        asset.AssetCollectionId = data.Id;
                        assetViewModel.AssetCollection = data.Name;

                        // A field is inherited from the collection only when the collection has
                        // one set and it differs from the asset's; a null value leaves the asset
                        // untouched. Example: collection location X and asset location Y give the
                        // asset X, and the view model shows the collection's location name. A null
                        // collection location lets the asset keep Y.
                        if (col.LocationId != null)
                        {
                            if (!asset.LocationId.Equals(col.LocationId))
                            {
                                assetViewModel.Location = col.Location;
                                asset.LocationId = col.LocationId;
                            }
                        }

                        if (col.DepartmentId != null)
                        {
                            if (!asset.DepartmentId.Equals(col.DepartmentId))
                            {
                                assetViewModel.Department = col.Department;
                                asset.DepartmentId = col.DepartmentId;
                            }
                        }

                        if (col.CostCenterId != null)
                        {
                            if (!asset.CostCenterId.Equals(col.CostCenterId))
                            {
                                assetViewModel.CostCenter = col.CostCenter;
                                asset.CostCenterId = col.CostCenterId;
                            }
                        }

                        // Unlike the contact picker, the collection picker also sets the contact,
                        // and it writes the display name to the view model.
                        if (col.ContactId != null)
                        {
                            if (!asset.ContactId.Equals(col.ContactId))
                            {
                                assetViewModel.Contact = col.Contact;
                                asset.ContactId = col.ContactId;
                            }
                        }
                    }
                    else
                    {
                        // The alert is queued on the UI thread and not awaited, so the error is
                        // logged right away.
                        Device.BeginInvokeOnMainThread(async () =>
                            await userDialogs.AlertAsync(TextResources.Error_SelectCollection));
                        logger.LogError($"Error occured by selecting AssetCollection: {errorCode.ToLocalizedString()}({errorCode.Value})");
                    }
                }
            });

            // Uses the same lookup and carry-over as the collection picker, but without method
            // tracking. Display names are written onto the asset rather than the view model.
            Contact = new SelectContext(asset, "SelectContact", async data =>
            {
                var result = await dataStoreProvider.GetDataStore<ContactInfo, IItemDataStore<Contact>>().GetItem(data.Id).ConfigureAwait(false);

                ErrorCode errorCode = result.Item1;
                Contact contact = result.Item2;

                if (errorCode.IsSuccessful)
                {
                    asset.ContactId = data.Id;
                    // The asset shows the contact's full name from the loaded record, not the
                    // picker's Name.
                    asset.Contact = contact.FullName;

                    if (contact.LocationId != null)
                    {
                        if (!asset.LocationId.Equals(contact.LocationId))
                        {
                            asset.Location = contact.LocationName;
                            asset.LocationId = contact.LocationId;
                        }
                    }

                    if (contact.DepartmentId != null)
                    {
                        if (!asset.DepartmentId.Equals(contact.DepartmentId))
                        {
                            asset.Department = contact.DepartmentName;
                            asset.DepartmentId = contact.DepartmentId;
                        }
                    }

                    if (contact.CostCenterId != null)
                    {
                        if (!asset.CostCenterId.Equals(contact.CostCenterId))
                        {
                            asset.CostCenter = contact.CostCenterName;
                            asset.CostCenterId = contact.CostCenterId;
                        }
                    }
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                        await userDialogs.AlertAsync(TextResources.Error_SelectContact));
                    logger.LogError($"Error occured by selecting Contact: {errorCode.ToLocalizedString()}({errorCode.Value})");
                }
            });

            // The simple pickers take the chosen item as it is and return a completed task because
            // nothing is awaited.
            Location = new SelectContext(asset, "SelectLocation", data =>
            {
                asset.LocationId = data.Id;
                asset.Location = data.Name;
                return Task.CompletedTask;
            });

            Department = new SelectContext(asset, "SelectDepartment", data =>
            {
                asset.DepartmentId = data.Id;
                asset.Department = data.Name;
                return Task.CompletedTask;
            });

            CostCenter = new SelectContext(asset, "SelectCostCenter", data =>
            {
                asset.CostCenterId = data.Id;
                asset.CostCenter = data.Name;
                return Task.CompletedTask;
            });

            // All three company pickers open the same target and differ only in the
            // CompanyKindToShow parameter, which passes the company kind along.
            Manufacturer = new SelectContext(asset, "SelectCompanie", new[] { new ValueTuple<string, object>("CompanyKindToShow", CompanyKind.Manufacturer) },
                data =>
                {
                    asset.ManufacturerId = data.Id;
                    asset.Manufacturer = data.Name;
                    return Task.CompletedTask;
                });

            Vendor = new SelectContext(asset, "SelectCompanie", new[] { new ValueTuple<string, object>("CompanyKindToShow", CompanyKind.Vendor) },
                data =>
                {
                    asset.VendorId = data.Id;
                    asset.Vendor = data.Name;
                    return Task.CompletedTask;
                });

            ServicePartner = new SelectContext(asset, "SelectCompanie", new[] { new ValueTuple<string, object>("CompanyKindToShow", CompanyKind.ServicePartner) },
                data =>
                {
                    asset.ServicePartnerId = data.Id;
                    asset.ServicePartner = data.Name;
                    return Task.CompletedTask;
                });

            // Contract follows the plain pattern and stores Id and Name on the asset.
            Contract = new SelectContext(asset, "SelectContract", data =>
            {
                asset.ContractId = data.Id;
                asset.Contract = data.Name;
                return Task.CompletedTask;
            });
        }
    }
}
