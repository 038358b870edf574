/*
 * Three account states; an unassigned value defaults to Enabled, which is zero.
 */
namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public enum UserStatus
    {
        Enabled,
        Disabled,
        Locked
    }
}
