/*
 * Empty abstract base the search criteria classes derive from; its constructor is protected.
 */
namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public abstract class SearchCriteria
    {
        protected SearchCriteria()
        {
        }
    }
}
