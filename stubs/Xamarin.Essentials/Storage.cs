// Stands in for Xamarin.Essentials' Preferences, SecureStorage and FileSystem: preferences and secure storage
// are JSON files in the stand-in's data folder, the cache directory a folder in it.
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly KeyValueFile File = new KeyValueFile("preferences.json");

        public static string Get(string key, string defaultValue) => File.Get(key) ?? defaultValue;

        public static bool Get(string key, bool defaultValue) => bool.TryParse(File.Get(key), out var value) ? value : defaultValue;

        public static int Get(string key, int defaultValue) =>
            int.TryParse(File.Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        public static void Set(string key, string value) => File.Set(key, value);

        public static void Set(string key, bool value) => File.Set(key, value.ToString());

        public static void Set(string key, int value) => File.Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void Remove(string key) => File.Remove(key);
    }

    public static class SecureStorage
    {
        private static readonly KeyValueFile File = new KeyValueFile("securestorage.json");

        public static Task<string> GetAsync(string key) => Task.FromResult(File.Get(key));

        public static Task SetAsync(string key, string value)
        {
            File.Set(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => File.Remove(key);
    }

    public static class FileSystem
    {
        public static string CacheDirectory => StandIn.Folder("cache");
    }
}
