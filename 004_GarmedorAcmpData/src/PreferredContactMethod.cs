/*
 * Preferred way to reach a contact; Phone is zero, and therefore the default.
 */
namespace Garmedor.Acmp.Data
{
    public enum PreferredContactMethod
    {
        Phone = 0,
        Email = 1
    }
}
