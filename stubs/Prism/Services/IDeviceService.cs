// Stands in for Prism: the device service that Prism registers; the app injects it and calls none of
// its members, so it has none here.
namespace Prism.Services
{
    public interface IDeviceService
    {
    }

    internal class DeviceService : IDeviceService
    {
    }
}
