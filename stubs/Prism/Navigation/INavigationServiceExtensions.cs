// Stands in for Prism: navigation with key/value tuples or a forced modal, and the path of a service's page.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Navigation.Xaml;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public static class INavigationServiceExtensions
    {
        public static Task<INavigationResult> NavigateAsync(this INavigationService navigationService, string name, params (string Key, object Value)[] parameters)
        {
            return navigationService.NavigateAsync(name, ToParameters(parameters));
        }

        public static Task<INavigationResult> NavigateAsync(this INavigationService navigationService, string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return navigationService is PageNavigationService pageNavigationService
                ? pageNavigationService.NavigateAsync(name, parameters, useModalNavigation)
                : navigationService.NavigateAsync(name, parameters);
        }

        public static Task<INavigationResult> GoBackAsync(this INavigationService navigationService, params (string Key, object Value)[] parameters)
        {
            return navigationService.GoBackAsync(ToParameters(parameters));
        }

        /// <summary>
        /// The absolute path of the service's page (of the page shown, for a service bound to none), e.g.
        /// "/Menu/Nav/Dashboard/Assets"; a modal page follows the page it was shown over.
        /// </summary>
        public static string GetNavigationUriPath(this INavigationService navigationService)
        {
            var names = new List<string>();
            var page = (navigationService as IPageAware)?.Page ?? PageTree.Top();
            while (page != null)
            {
                if (page.Parent is NavigationPage navigationPage)
                {
                    var stack = navigationPage.Navigation.NavigationStack.ToList();
                    names.InsertRange(0, stack.Take(stack.IndexOf(page) + 1).Select(PageNavigationRegistry.GetName));
                    page = navigationPage;
                    continue;
                }

                names.Insert(0, PageNavigationRegistry.GetName(page));
                var modalStack = Application.Current.MainPage?.Navigation.ModalStack.ToList() ?? new List<Page>();
                var modalIndex = modalStack.IndexOf(page);
                page = page.Parent as Page
                    ?? (modalIndex < 0 ? null : PageTree.Displayed(modalIndex > 0 ? modalStack[modalIndex - 1] : Application.Current.MainPage));
            }
            return "/" + string.Join("/", names);
        }

        private static INavigationParameters ToParameters((string Key, object Value)[] parameters)
        {
            var navigationParameters = new NavigationParameters();
            foreach (var (key, value) in parameters)
                navigationParameters.Add(key, value);
            return navigationParameters;
        }
    }
}
