/*
 * Search criteria holding only a free-text string; several ticket criteria extend it.
 */
namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public class TextSearchCriteria : SearchCriteria
    {
        public string Text { get; set; }
    }
}
