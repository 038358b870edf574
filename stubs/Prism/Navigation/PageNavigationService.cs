// Stands in for Prism: navigation from the page the service belongs to (from the page shown, for a
// service bound to none).
// "/A/B" starts anew: A becomes the app's main page. "A/B" goes on from the page: into the detail of a
// flyout page, pushed onto the page's navigation page, or modal where there is none, where A is itself
// a navigation page, or when asked. Each leading "../" leaves one page of the navigation stack. Within a
// new page a flyout page takes the next segment as its detail and a navigation page stacks all the
// following ones. "?key=value" after a segment adds parameters for that page.
// Each new page gets InitializeAsync before it is shown; then the page left gets OnNavigatedFrom and each
// new (or, going back, the revealed) page OnNavigatedTo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Ioc;
using Prism.Navigation.Xaml;
using Xamarin.Forms;

namespace Prism.Navigation
{
    internal class PageNavigationService : INavigationService, IPageAware
    {
        private readonly IContainerProvider container;
        // The application whose container made this service: its navigation from the root sets that one's main page.
        private readonly Application application = Application.Current;

        public Page Page { get; set; }

        public PageNavigationService(IContainerProvider container)
        {
            this.container = container;
        }

        public Task<INavigationResult> NavigateAsync(Uri uri) => NavigateAsync(uri.OriginalString, null, null);

        public Task<INavigationResult> NavigateAsync(string name) => NavigateAsync(name, null, null);

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters) => NavigateAsync(name, parameters, null);

        public Task<INavigationResult> GoBackAsync() => GoBackAsync(null);

        public async Task<INavigationResult> NavigateAsync(string uri, INavigationParameters parameters, bool? useModalNavigation)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                var segments = uri.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                var shown = new List<(Page, INavigationParameters)>();
                if (uri.StartsWith("/"))
                    await NavigateFromRoot(segments, parameters, shown);
                else
                    await NavigateFromPage(segments, parameters, useModalNavigation, shown);
                return new NavigationResult();
            }
            catch (Exception e)
            {
                return new NavigationResult(e);
            }
        }

        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters)
        {
            try
            {
                var page = PageTree.Displayed(Page ?? PageTree.Top());
                var navigationPage = page.Parent as NavigationPage;
                if (navigationPage?.Navigation.NavigationStack.Count > 1)
                    await PageTree.Pop(() => navigationPage.PopAsync(false));
                else if (PageTree.AppNavigation.ModalStack.LastOrDefault() is Page modal && modal == ((Page)navigationPage ?? page))
                    await PageTree.Pop(() => PageTree.AppNavigation.PopModalAsync(false));
                else
                    throw new InvalidOperationException($"There is no page to go back to from '{PageNavigationRegistry.GetName(page)}'.");

                parameters = parameters ?? new NavigationParameters();
                Notify(page, new List<(Page, INavigationParameters)> { (PageTree.Top(), parameters) }, parameters);
                return new NavigationResult();
            }
            catch (Exception e)
            {
                return new NavigationResult(e);
            }
        }

        private async Task NavigateFromRoot(List<string> segments, INavigationParameters parameters, List<(Page, INavigationParameters)> shown)
        {
            var root = await CreateChain(segments, parameters, shown);
            var left = PageTree.Top();
            while (application.MainPage?.Navigation.ModalStack.Count > 0)
                await PageTree.Pop(() => application.MainPage.Navigation.PopModalAsync(false));
            application.MainPage = root;
            Notify(left, shown, parameters);
        }

        private async Task NavigateFromPage(List<string> segments, INavigationParameters parameters, bool? useModalNavigation, List<(Page, INavigationParameters)> shown)
        {
            var current = Page ?? PageTree.Top();
            var back = segments.TakeWhile(s => s == "..").Count();
            var rest = segments.Skip(back).ToList();
            if (current is FlyoutPage flyoutPage && back == 0 && useModalNavigation != true)
            {
                var leftDetail = PageTree.Displayed(flyoutPage.Detail);
                flyoutPage.Detail = await CreateChain(rest, parameters, shown);
                flyoutPage.IsPresented = false;
                Notify(leftDetail, shown, parameters);
                return;
            }

            var navigationPage = current as NavigationPage ?? current.Parent as NavigationPage;
            current = PageTree.Displayed(current);
            var stack = navigationPage?.Navigation.NavigationStack.ToList() ?? new List<Page> { current };
            // "../Page" may remove the whole stack, the page shown included, as the new page takes its place.
            if (back > stack.Count - (rest.Count == 0 ? 1 : 0) && back > 0)
                throw new InvalidOperationException($"Cannot go back {back} page(s) from '{PageNavigationRegistry.GetName(current)}'.");
            var leftPages = stack.Skip(stack.Count - back).ToList();

            if (rest.Count == 0)
            {
                foreach (var page in leftPages.Take(back - 1))
                    navigationPage.Navigation.RemovePage(page);
                await PageTree.Pop(() => navigationPage.PopAsync(false));
                shown.Add((navigationPage.CurrentPage, parameters));
            }
            else if (useModalNavigation == true || navigationPage == null
                || typeof(NavigationPage).IsAssignableFrom(PageNavigationRegistry.GetPageNavigationInfo(NameOf(rest[0]))?.Type))
            {
                await PageTree.AppNavigation.PushModalAsync(await CreateChain(rest, parameters, shown), false);
            }
            else
            {
                foreach (var segment in rest)
                    await navigationPage.PushAsync(await CreatePage(segment, parameters, shown), false);
                foreach (var page in leftPages)
                    navigationPage.Navigation.RemovePage(page);
            }
            Notify(current, shown, parameters);
        }

        /// <summary>The page of the first segment, holding the pages of the following ones.</summary>
        private async Task<Page> CreateChain(List<string> segments, INavigationParameters parameters, List<(Page, INavigationParameters)> shown)
        {
            var page = await CreatePage(segments[0], parameters, shown);
            var rest = segments.Skip(1).ToList();
            if (rest.Count == 0)
                return page;

            if (page is FlyoutPage flyoutPage)
                flyoutPage.Detail = await CreateChain(rest, parameters, shown);
            else if (page is NavigationPage navigationPage)
                foreach (var segment in rest)
                    await navigationPage.PushAsync(await CreatePage(segment, parameters, shown), false);
            else
                throw new InvalidOperationException($"'{segments[0]}' is no flyout or navigation page, so '{rest[0]}' cannot be shown in it.");
            return page;
        }

        private async Task<Page> CreatePage(string segment, INavigationParameters parameters, List<(Page, INavigationParameters)> shown)
        {
            var name = NameOf(segment);
            var info = PageNavigationRegistry.GetPageNavigationInfo(name)
                ?? throw new KeyNotFoundException($"No page is registered for navigation as '{name}'.");
            var page = PageTree.Create<Page>(info.Type, container);
            if (page is NavigationPage navigationPage)
                navigationPage.Popped += (sender, e) => PageTree.OnPopped(e.Page);

            if (segment.Length > name.Length)
            {
                var pageParameters = new NavigationParameters(segment.Substring(name.Length));
                foreach (var parameter in parameters)
                    pageParameters.Add(parameter.Key, parameter.Value);
                parameters = pageParameters;
            }
            await PageTree.InvokeAsync<IInitializeAsync>(page, a => a.InitializeAsync(parameters));
            shown.Add((page, parameters));
            return page;
        }

        private static string NameOf(string segment) => segment.Split('?')[0];

        private static void Notify(Page left, List<(Page Page, INavigationParameters Parameters)> shown, INavigationParameters parameters)
        {
            if (left != null && shown.All(s => s.Page != left))
                PageTree.Invoke<INavigatedAware>(left, a => a.OnNavigatedFrom(parameters));
            foreach (var (page, pageParameters) in shown)
                PageTree.Invoke<INavigatedAware>(page, a => a.OnNavigatedTo(pageParameters));
        }
    }
}
