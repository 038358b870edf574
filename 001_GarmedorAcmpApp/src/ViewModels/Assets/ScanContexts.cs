/*
 * Groups five scan targets for an asset. Each ScanContext wraps a callback that writes scanned
 * text into one field. Inventory number and description go straight onto the Asset model, while
 * name, model and serial number go through the AssetViewModel.
 */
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
    public class ScanContexts
    {
        public ScanContext InventoryNumber { get; }
        public ScanContext Name { get; }
        public ScanContext Description { get; }
        public ScanContext Model { get; }
        public ScanContext SerialNumber { get; }

        public ScanContexts(AssetViewModel assetViewModel, Asset asset)
        {
            // The lambdas capture the instances passed in, so later scans write to those same
            // objects.
            InventoryNumber = new ScanContext(text => asset.InventoryNumber = text);

            Name = new ScanContext(text => assetViewModel.Name = text);

            Description = new ScanContext(text => asset.Description = text);

            Model = new ScanContext(text => assetViewModel.Model = text);

            SerialNumber = new ScanContext(text => assetViewModel.SerialNumber = text);
        }
    }
}
