namespace Garmedor.Xamarin.DeviceServices 
{
    /// <summary>
    /// OpenAsync returns void, so there is no task to await or to observe failures on.
    /// </summary>
    public interface IBrowserService
    {
        void OpenAsync(string url);
    }
}
