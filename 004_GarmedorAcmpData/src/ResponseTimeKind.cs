/*
 * Unit for a response time, from minutes up to weeks; Minutes is the zero default.
 */
namespace Garmedor.Acmp.Data
{
    public enum ResponseTimeKind
    {
        Minutes,
        Hours,
        Days,
        Weeks
    }
}
