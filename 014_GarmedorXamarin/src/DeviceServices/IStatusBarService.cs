/*
 * Sets the status bar color; Color here is System.Drawing's, not Xamarin.Forms'.
 */
using System.Drawing;

namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IStatusBarService
    {
        void SetColor(Color color);
    }
}
