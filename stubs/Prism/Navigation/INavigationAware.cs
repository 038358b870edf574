// Stands in for Prism: what a page or its view model is told on navigation.
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    /// <summary>Called once on a new page, before it is shown.</summary>
    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }
}
