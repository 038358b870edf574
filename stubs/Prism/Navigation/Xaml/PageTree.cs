// Stands in for Prism: where a page sits among the app's pages, and the calls made on a page and its view
// model; used by navigation and dialogs. (It gives the namespace Prism.Navigation.Xaml, which the app imports.)
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation.Xaml
{
    internal static class PageTree
    {
        /// <summary>Set while Prism pops a page itself, so that only a pop by the system counts as one.</summary>
        private static bool popping;

        public static INavigation AppNavigation => Application.Current.MainPage.Navigation;

        /// <summary>The page shown inside a page: a flyout's detail, a navigation page's current page.</summary>
        public static Page Displayed(Page page)
        {
            while (true)
            {
                if (page is FlyoutPage flyoutPage)
                    page = flyoutPage.Detail;
                else if (page is NavigationPage navigationPage)
                    page = navigationPage.CurrentPage;
                else
                    return page;
            }
        }

        /// <summary>The page on top: the one shown in the last modal page, else in the main page.</summary>
        public static Page Top()
        {
            var mainPage = Application.Current?.MainPage;
            return Displayed(mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage);
        }

        /// <summary>
        /// Makes a registered view with its view model (unless its XAML says otherwise). A view without a
        /// parameterless constructor comes from the container.
        /// </summary>
        public static T Create<T>(Type viewType, IContainerProvider container) where T : BindableObject
        {
            T view;
            try
            {
                view = (T)(viewType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(viewType) : container.Resolve(viewType));
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (ViewModelLocator.GetAutowireViewModel(view) == null)
                ViewModelLocator.SetAutowireViewModel(view, true);
            return view;
        }

        /// <summary>Runs a pop of Prism's own (navigation, a closing dialog).</summary>
        public static async Task Pop(Func<Task> pop)
        {
            popping = true;
            try
            {
                await pop();
            }
            finally
            {
                popping = false;
            }
        }

        /// <summary>
        /// After a pop by the system (a back button), the page left gets OnNavigatedFrom and the page now
        /// shown OnNavigatedTo, with no parameters.
        /// </summary>
        public static void OnPopped(Page left)
        {
            if (popping)
                return;
            var parameters = new NavigationParameters();
            Invoke<INavigatedAware>(Displayed(left), a => a.OnNavigatedFrom(parameters));
            Invoke<INavigatedAware>(Top(), a => a.OnNavigatedTo(parameters));
        }

        public static void Invoke<T>(Page page, Action<T> action) where T : class
        {
            foreach (var target in Targets<T>(page))
                action(target);
        }

        public static async Task InvokeAsync<T>(Page page, Func<T, Task> action) where T : class
        {
            foreach (var target in Targets<T>(page))
                await action(target);
        }

        /// <summary>The page and its own view model (not one inherited from its parent), where they are T.</summary>
        private static T[] Targets<T>(Page page) where T : class
        {
            var viewModel = page.Parent?.BindingContext == page.BindingContext ? null : page.BindingContext;
            return new[] { page, viewModel }.OfType<T>().Distinct().ToArray();
        }
    }
}
