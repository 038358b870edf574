// Stands in for Plugin.Permissions (CrossPermissions, IPermissions, CameraPermission, PermissionStatus):
// the host has no runtime permission prompt, so a permission asked for is granted.
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus
    {
        Denied,
        Granted
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new();

        Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new();
    }
}

namespace Plugin.Permissions
{
    public abstract class BasePermission
    {
    }

    public class CameraPermission : BasePermission
    {
    }

    public static class CrossPermissions
    {
        public static IPermissions Current { get; } = new PermissionsImplementation();
    }

    public class PermissionsImplementation : IPermissions
    {
        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new() => Task.FromResult(PermissionStatus.Granted);

        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new() => Task.FromResult(PermissionStatus.Granted);
    }
}
