/*
 * Adds no members; it is a QueryDataInfo under its own type name.
 */
namespace Garmedor.Acmp.Data
{
    public class Query : QueryDataInfo
    {
    }
}
