// Stands in for Prism: an object that knows the page it belongs to.
using Xamarin.Forms;

namespace Prism.Common
{
    public interface IPageAware
    {
        Page Page { get; set; }
    }
}
