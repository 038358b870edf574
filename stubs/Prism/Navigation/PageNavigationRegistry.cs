// Stands in for Prism: the pages registered for navigation, by name.
using System;
using System.Collections.Concurrent;
using System.Linq;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationInfo
    {
        public string Name { get; set; }

        public Type Type { get; set; }
    }

    public static class PageNavigationRegistry
    {
        private static readonly ConcurrentDictionary<string, PageNavigationInfo> pages = new ConcurrentDictionary<string, PageNavigationInfo>();

        /// <summary>The page registered as <paramref name="name"/>, or null.</summary>
        public static PageNavigationInfo GetPageNavigationInfo(string name)
        {
            return name != null && pages.TryGetValue(name, out var info) ? info : null;
        }

        internal static void Register(string name, Type pageType)
        {
            pages[name] = new PageNavigationInfo { Name = name, Type = pageType };
        }

        /// <summary>The name the page's type is registered as; its class name if it is not registered.</summary>
        internal static string GetName(Page page)
        {
            return pages.Values.FirstOrDefault(i => i.Type == page.GetType())?.Name ?? page.GetType().Name;
        }
    }
}
