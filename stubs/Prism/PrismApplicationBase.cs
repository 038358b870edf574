// Stands in for Prism: the application base class and its start sequence (container, Prism's required
// types, the platform initializer's types, the app's types, then OnInitialized).
using System;
using Prism.Common;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Navigation.Xaml;
using Prism.Services;
using Prism.Services.Dialogs;
using Xamarin.Forms;

namespace Prism
{
    public abstract class PrismApplicationBase : Application
    {
        /// <summary>The name under which a page navigation service is registered.</summary>
        public const string NavigationServiceName = "PageNavigationService";

        private readonly IPlatformInitializer platformInitializer;
        private IContainerExtension containerExtension;

        public new static PrismApplicationBase Current => Application.Current as PrismApplicationBase;

        public IContainerProvider Container => containerExtension;

        /// <summary>A navigation service bound to no page: it works on the page shown at the time.</summary>
        protected INavigationService NavigationService { get; set; }

        protected PrismApplicationBase() : this(null)
        {
        }

        protected PrismApplicationBase(IPlatformInitializer platformInitializer)
        {
            this.platformInitializer = platformInitializer;
            ModalPopped += (sender, e) =>
            {
                if (!(e.Modal is DialogService.DialogPage))
                    PageTree.OnPopped(e.Modal);
            };
            Initialize();
            OnInitialized();
        }

        protected virtual void Initialize()
        {
            containerExtension = CreateContainerExtension();
            RegisterRequiredTypes(containerExtension);
            platformInitializer?.RegisterTypes(containerExtension);
            RegisterTypes(containerExtension);
            NavigationService = Container.Resolve<INavigationService>(NavigationServiceName);
        }

        protected abstract IContainerExtension CreateContainerExtension();

        protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IEventAggregator, EventAggregator>();
            containerRegistry.RegisterSingleton<IDialogService, DialogService>();
            containerRegistry.RegisterSingleton<IDeviceService, DeviceService>();
            containerRegistry.Register<INavigationService, PageNavigationService>();
            containerRegistry.Register<INavigationService, PageNavigationService>(NavigationServiceName);
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        /// <summary>
        /// Builds the view model of an autowired view. A page's view model gets a navigation service bound
        /// to that page, so its relative navigation starts there.
        /// </summary>
        internal object ResolveViewModel(BindableObject view, Type viewModelType)
        {
            if (!(view is Page page))
                return Container.Resolve(viewModelType);

            var navigationService = Container.Resolve<INavigationService>(NavigationServiceName);
            ((IPageAware)navigationService).Page = page;
            return Container.Resolve(viewModelType, (typeof(INavigationService), navigationService));
        }
    }
}
