/*
 * Four user kinds, numbered 0 to 3 in declaration order.
 */
namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public enum UserType
    {
        Normal,
        System,
        Forward,
        ForwardAdDomain
    }
}
