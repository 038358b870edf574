/*
 * Maps scanned text onto the Name, Description and Abbreviation fields of one cost center. Each
 * lambda captures the instance passed to the constructor and writes that instance only.
 */
using Garmedor.Xamarin.Prism;
using Garmedor.Acmp.Data;


namespace Garmedor.Acmp.App.ViewModels.MasterData.CostCenters
{
    public class ScanContexts
    {
        #region Scan

        public ScanContext Name { get; }

        public ScanContext Description { get; }

        public ScanContext Abbreviation { get; }

        public ScanContexts(CostCenter costCenter)
        {
            Name = new ScanContext((text) => costCenter.Name = text );
            Description = new ScanContext((text) => costCenter.Description = text);
            Abbreviation = new ScanContext((text) => costCenter.Abbreviation = text);
           
        }
        #endregion
    }
}
