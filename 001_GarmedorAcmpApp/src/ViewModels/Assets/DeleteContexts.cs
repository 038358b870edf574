/*
 * Builds one DeleteContext per reference field of an asset. Each wraps an action that clears the
 * foreign key on the Asset and blanks the matching display text on the AssetViewModel. Both
 * objects are captured when the class is constructed, so the actions always change those same
 * instances.
 */
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class DeleteContexts
    {
        public DeleteContext AssetCollection { get; }
        public DeleteContext Contact { get; }
        public DeleteContext Location { get; }
        public DeleteContext Department { get; }
        public DeleteContext CostCenter { get; }
        public DeleteContext Manufacturer { get; }
        public DeleteContext Vendor { get; }
        public DeleteContext ServicePartner { get; }

        public DeleteContext Contract { get; }

        /// <summary>
        /// Ids are cleared to null, while display texts become string.Empty rather than null. The
        /// model, serial number and inventory number are plain text, so they get no delete action
        /// here.
        /// </summary>
        public DeleteContexts(Asset asset, AssetViewModel assetViewModel)
        {
            // The asset collection has a delete action even though it has no basic field context.
            AssetCollection = new DeleteContext(() =>
            {
                asset.AssetCollectionId = null;
                assetViewModel.AssetCollection = string.Empty;
            });
            Contact = new DeleteContext(() =>
            {
                asset.ContactId = null;
                assetViewModel.Contact = string.Empty;
            });
            Location = new DeleteContext(() =>
            {
                asset.LocationId = null;
                assetViewModel.Location = string.Empty;
            });
            Department = new DeleteContext(() =>
            {
                asset.DepartmentId = null;
                assetViewModel.Department = string.Empty;
            });
            CostCenter = new DeleteContext(() =>
            {
                asset.CostCenterId = null;
                assetViewModel.CostCenter = string.Empty;
            });
            Manufacturer = new DeleteContext(() =>
            {
                asset.ManufacturerId = null;
                assetViewModel.Manufacturer = string.Empty;
            });
            Vendor = new DeleteContext(() =>
            {
                asset.VendorId = null;
                assetViewModel.Vendor = string.Empty;
            });
            ServicePartner = new DeleteContext(() =>
            {
                asset.ServicePartnerId = null;
                assetViewModel.ServicePartner = string.Empty;
            });
            Contract = new DeleteContext(() =>
            {
                asset.ContractId = null;
                assetViewModel.Contract = string.Empty;
            });
        }
    }
}
