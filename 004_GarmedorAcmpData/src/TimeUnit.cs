/*
 * Calendar unit for periods, from Days, the zero default, up to Years.
 */
namespace Garmedor.Acmp.Data
{
    public enum TimeUnit
    {
        Days,
        Weeks,
        Months,
        Years
    }
}
