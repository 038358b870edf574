namespace Garmedor.Xamarin.DeviceServices 
{
    /// <summary>
    /// Open returns void, so there is no task to await or to observe failures on.
    /// </summary>
    public interface IBrowserService
    {
        void Open(string url);
    }
}
