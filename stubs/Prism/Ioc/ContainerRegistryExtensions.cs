// Stands in for Prism: the generic registrations, and pages and dialogs registered by name with the view
// model type that their views get.
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services.Dialogs;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public static class ContainerRegistryExtensions
    {
        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance, string name = null)
        {
            return registry.RegisterInstance(typeof(T), instance, name);
        }

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry)
        {
            return registry.RegisterSingleton(typeof(T), typeof(T));
        }

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
        {
            return registry.RegisterSingleton(typeof(TFrom), typeof(TTo));
        }

        public static IContainerRegistry Register<T>(this IContainerRegistry registry)
        {
            return registry.Register(typeof(T), typeof(T));
        }

        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry, string name = null) where TTo : TFrom
        {
            return registry.Register(typeof(TFrom), typeof(TTo), name);
        }

        public static bool IsRegistered<T>(this IContainerRegistry registry)
        {
            return registry.IsRegistered(typeof(T));
        }

        /// <summary>Makes the page reachable by <paramref name="name"/> (default: its class name).</summary>
        public static void RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null) where TView : Page
        {
            PageNavigationRegistry.Register(name ?? typeof(TView).Name, typeof(TView));
        }

        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry, string name = null) where TView : Page
        {
            ViewModelLocator.Register(typeof(TView), typeof(TViewModel));
            registry.RegisterForNavigation<TView>(name);
        }

        public static void RegisterDialog<TView, TViewModel>(this IContainerRegistry registry, string name = null)
            where TView : View where TViewModel : IDialogAware
        {
            ViewModelLocator.Register(typeof(TView), typeof(TViewModel));
            DialogService.Register(name ?? typeof(TView).Name, typeof(TView));
        }
    }
}
