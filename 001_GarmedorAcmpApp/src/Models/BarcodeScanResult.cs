using Garmedor.Acmp.App.Libs.Interfaces.Barcode;

namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// What the scanner page returns under the "ScanningResult" parameter.
    /// </summary>
    public class BarcodeScanResult : IBarcodeScanResult
    {
        public bool Success { get; set; }

        public string Text { get; set; }
    }
}
