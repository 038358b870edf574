namespace Garmedor.Xamarin.DeviceServices 
{
    /// <summary>
    /// Show takes only a message; ToastType is not a parameter here.
    /// </summary>
    public interface IToastService
    {
        void Show(string message);
    }

    /// <summary>
    /// Designates the type of toast
    /// </summary>
    public enum ToastType
    {
        Info = 0,
        Warning = 1,
        Error = 2

    }
}
