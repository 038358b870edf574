namespace Garmedor.Xamarin.DeviceServices
{
    /// <summary>
    /// Device security service
    /// </summary>
    public interface IDeviceSecurityService
    {
        /// <summary>
        /// Has the user set a passcode?
        /// </summary>
        bool HasPasscodeSet();

        /// <summary>
        /// Open the device settings page
        /// </summary>
        void OpenSecuritySettingsPage();
    }
}
