/*
 * Platform contract for forcing landscape or portrait, or unlocking rotation.
 */
namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IOrientationService
    {
        void RotateToLandscape();
        void RotateToPortrait();
        void UnlockRotation();
    }
}
