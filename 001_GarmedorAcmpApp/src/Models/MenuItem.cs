/*
 * Menu entry adding a path and name-value parameter pairs to a section item.
 */
namespace Garmedor.Acmp.App.Models
{
    public class MenuItem : SectionItemBase
    {
        public string Path { get; set; }
        public (string, object)[] Parameters { get; set; }
    }
}
