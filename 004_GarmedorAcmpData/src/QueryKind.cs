/*
 * Kind of query, numbered 0 to 2: HDQuery, Query or Report.
 */
namespace Garmedor.Acmp.Data
{
    public enum QueryKind
    {
        HDQuery = 0,
        Query = 1,
        Report = 2
    }
}
