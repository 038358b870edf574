using Xamarin.Forms;

namespace Garmedor.Xamarin.AttachedProperties
{
    /// <summary>
    /// Attached properties for a search bar
    /// </summary>
    public static class SearchBarService
    {
        /// <summary>
        /// Property of the icon color for a search bar
        /// </summary>
        public static readonly BindableProperty SearchIconColorProperty =
            BindableProperty.CreateAttached("SearchIconColor", typeof(Color), typeof(SearchBarService), default(Color));

        /// <summary>
        /// Gets the search icon color for the search bar
        /// </summary>
        public static Color GetSearchIconColor(BindableObject view) => (Color)view.GetValue(SearchIconColorProperty);

        /// <summary>
        /// Sets the search icon color for the search bar
        /// </summary>
        public static void SetRefreshIconColor(BindableObject view, Color value) => view.SetValue(SearchIconColorProperty, value);
    }
}
