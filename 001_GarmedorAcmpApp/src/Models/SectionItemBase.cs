/*
 * Abstract base with a title and icon resource, inherited by MenuItem.
 */
namespace Garmedor.Acmp.App.Models
{
    public abstract class SectionItemBase
    {
        public string Title { get; set; }
        public string IconResource { get; set; }
    }
}
