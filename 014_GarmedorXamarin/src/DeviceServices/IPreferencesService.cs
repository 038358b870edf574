/*
 * Key-value preferences with string, bool and int overloads sharing Set and Get names; each Get's
 * default value itself defaults to an empty string, false or zero.
 */
namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IPreferencesService
    {
        void Remove(string key);

        void Set(string key, string value);
        string Get(string key, string defaultValue = "");

        void Set(string key, bool value);
        bool Get(string key, bool defaultValue = false);

        void Set(string key, int value);
        int Get(string key, int defaultValue = 0);
    }
}
