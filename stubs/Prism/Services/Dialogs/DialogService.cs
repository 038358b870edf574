// Stands in for Prism: shows a registered dialog view, with its view model, as a modal page over the
// current page. The view model is told when the dialog opens; when it asks to close and CanCloseDialog
// allows it, the page goes, the page under it gets OnNavigatedTo, OnDialogClosed is called and the caller
// gets the result parameters.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Navigation.Xaml;
using Xamarin.Forms;

namespace Prism.Services.Dialogs
{
    internal class DialogService : IDialogService
    {
        private static readonly ConcurrentDictionary<string, Type> views = new ConcurrentDictionary<string, Type>();

        private readonly IContainerProvider container;

        public DialogService(IContainerProvider container)
        {
            this.container = container;
        }

        internal static void Register(string name, Type viewType)
        {
            views[name] = viewType;
        }

        public async void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
        {
            try
            {
                if (!views.TryGetValue(name, out var viewType))
                    throw new KeyNotFoundException($"No dialog is registered as '{name}'.");
                var view = PageTree.Create<View>(viewType, container);
                var dialog = view.BindingContext as IDialogAware
                    ?? throw new InvalidOperationException($"The view model of dialog '{name}' does not implement IDialogAware.");
                var page = new DialogPage(view);

                Action<IDialogParameters> requestClose = null;
                requestClose = async result =>
                {
                    result = result ?? new DialogParameters();
                    try
                    {
                        if (!dialog.CanCloseDialog())
                            return;
                        dialog.RequestClose -= requestClose;
                        if (PageTree.AppNavigation.ModalStack.LastOrDefault() == page)
                            await PageTree.Pop(() => PageTree.AppNavigation.PopModalAsync(false));
                        // As on the phone, the page under the dialog is navigated to again (before the caller hears).
                        PageTree.Invoke<INavigatedAware>(PageTree.Top(), a => a.OnNavigatedTo(new NavigationParameters()));
                        dialog.OnDialogClosed();
                        callback?.Invoke(new DialogResult { Parameters = result });
                    }
                    catch (Exception e)
                    {
                        callback?.Invoke(new DialogResult { Exception = e, Parameters = result });
                    }
                };
                dialog.RequestClose += requestClose;

                await PageTree.AppNavigation.PushModalAsync(page, false);
                dialog.OnDialogOpened(parameters ?? new DialogParameters());
            }
            catch (Exception e)
            {
                callback?.Invoke(new DialogResult { Exception = e, Parameters = new DialogParameters() });
            }
        }

        /// <summary>A page holding the dialog's view in its middle, sized by the view's DialogLayout.</summary>
        internal class DialogPage : ContentPage
        {
            private readonly View view;

            public DialogPage(View view)
            {
                this.view = view;
                view.HorizontalOptions = LayoutOptions.Center;
                view.VerticalOptions = LayoutOptions.Center;
                BackgroundColor = Color.FromRgba(0, 0, 0, 0.5);
                Content = view;
            }

            protected override void OnSizeAllocated(double width, double height)
            {
                base.OnSizeAllocated(width, height);
                if (DialogLayout.GetRelativeWidthRequest(view) is double relativeWidth)
                    view.WidthRequest = width * relativeWidth;
                if (DialogLayout.GetRelativeHeightRequest(view) is double relativeHeight)
                    view.HeightRequest = height * relativeHeight;
            }
        }
    }
}
