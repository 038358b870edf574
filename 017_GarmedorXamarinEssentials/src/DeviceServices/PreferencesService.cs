using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// The app's settings in the device's preferences.
    /// </summary>
    public class PreferencesService : IPreferencesService
    {
        public void Remove(string key) => Preferences.Remove(key);

        public void Set(string key, string value) => Preferences.Set(key, value);

        public string Get(string key, string defaultValue = "") => Preferences.Get(key, defaultValue);

        public void Set(string key, bool value) => Preferences.Set(key, value);

        public bool Get(string key, bool defaultValue = false) => Preferences.Get(key, defaultValue);

        public void Set(string key, int value) => Preferences.Set(key, value);

        public int Get(string key, int defaultValue = 0) => Preferences.Get(key, defaultValue);
    }
}
