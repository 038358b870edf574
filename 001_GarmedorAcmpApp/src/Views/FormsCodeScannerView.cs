/*
 * Subclasses the ZXing Forms scanner view without adding any members or behavior.
 */
using ZXing.Net.Mobile.Forms;

namespace Garmedor.Acmp.App.Views
{
    public class FormsCodeScannerView : ZXingScannerView
    {

        public FormsCodeScannerView()
        {
        }
    }
}
