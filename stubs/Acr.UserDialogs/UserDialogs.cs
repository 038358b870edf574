// Stands in for Acr.UserDialogs (UserDialogs.Instance, IUserDialogs): alerts, confirms, prompts and action sheets
// go through the current page's DisplayAlert/DisplayActionSheet/DisplayPromptAsync, so the host answers them;
// toasts and loading are printed to the console.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);

        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);

        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null);

        Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null);

        IDisposable ActionSheet(ActionSheetConfig config);

        IDisposable Toast(string title, TimeSpan? dismissTimer = null);

        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogsImpl();
    }

    public class UserDialogsImpl : IUserDialogs
    {
        private sealed class Nothing : IDisposable
        {
            public void Dispose()
            {
            }
        }

        /// <summary>
        /// The page on top: the last modal page, else the main page, through FlyoutPage.Detail and
        /// NavigationPage.CurrentPage.
        /// </summary>
        public static Page CurrentPage
        {
            get
            {
                var page = Application.Current?.MainPage;
                page = page?.Navigation.ModalStack.LastOrDefault() ?? page;
                while (true)
                {
                    if (page is FlyoutPage flyout)
                        page = flyout.Detail;
                    else if (page is NavigationPage navigation)
                        page = navigation.CurrentPage;
                    else
                        return page ?? throw new InvalidOperationException("No page to show a dialog on.");
                }
            }
        }

        private static Task<T> OnPage<T>(Func<Page, Task<T>> show) => Device.InvokeOnMainThreadAsync(() => show(CurrentPage));

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            _ = AlertAsync(message, title, okText);
            return new Nothing();
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null) =>
            OnPage(async page => { await page.DisplayAlert(title, message, okText ?? "OK"); return true; });

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            OnPage(page => page.DisplayAlert(title, message, okText ?? "OK", cancelText ?? "Cancel"));

        public Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null) =>
            PromptAsync(new PromptConfig { Message = message, Title = title, OkText = okText ?? "OK", CancelText = cancelText ?? "Cancel", Placeholder = placeholder, InputType = inputType }, cancelToken);

        public Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null) =>
            OnPage(async page =>
            {
                var text = await page.DisplayPromptAsync(config.Title, config.Message, config.OkText, config.IsCancellable ? config.CancelText : null,
                    config.Placeholder, config.MaxLength ?? -1, Keyboard.Default, config.Text ?? string.Empty);
                return new PromptResult(text != null, text);
            });

        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            _ = OnPage(async page =>
            {
                var chosen = await page.DisplayActionSheet(config.Title, config.Cancel?.Text, null, config.Options.Select(o => o.Text).ToArray());
                var option = config.Options.FirstOrDefault(o => o.Text == chosen) ?? config.Cancel;
                option?.Action?.Invoke();
                return true;
            });
            return new Nothing();
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            Console.WriteLine("[toast] " + title);
            return new Nothing();
        }

        public void HideLoading() => Console.WriteLine("[loading] hidden");
    }
}
