// Stands in for Prism: the parameters of a navigation.
using Prism.Common;

namespace Prism.Navigation
{
    public interface INavigationParameters : IParameters
    {
    }

    public class NavigationParameters : ParametersBase, INavigationParameters
    {
        public NavigationParameters()
        {
        }

        public NavigationParameters(string query) : base(query)
        {
        }
    }
}
