/*
 * Kinds of role, with Normal as zero and so the default.
 */
namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public enum RoleType
    {
        Normal,
        // Technical Role, System
        System,
        Plugin
    }
}
