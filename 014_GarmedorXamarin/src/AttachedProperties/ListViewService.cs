using Xamarin.Forms;

namespace Garmedor.Xamarin.AttachedProperties
{
    /// <summary>
    /// Attached properties for a list view
    /// </summary>
    public static class ListViewService
    {
        /// <summary>
        /// Refresh color for a list view
        /// </summary>
        public static readonly BindableProperty RefreshColorProperty =
            BindableProperty.CreateAttached("RefreshColor", typeof(Color), typeof(SearchBarService), default(Color));

        /// <summary>
        /// Background colour behind the refresh indicator, kept apart from RefreshColor so each can
        /// be set on its own. Both are plain stores without a change callback, and unset views
        /// return default(Color).
        /// </summary>
        public static readonly BindableProperty RefreshBackgroundColorProperty =
            BindableProperty.CreateAttached("RefreshBackgroundColor", typeof(Color), typeof(SearchBarService), default(Color));

        /// <summary>
        /// Gets the refresh color for the list view
        /// </summary>
        public static Color GetRefreshColor(BindableObject view) => (Color)view.GetValue(RefreshColorProperty);

        /// <summary>
        /// Sets the refresh color for the list view
        /// </summary>
        public static void SetRefreshColor(BindableObject view, Color value) => view.SetValue(RefreshColorProperty, value);

        /// <summary>
        /// Gets the refresh background color for the list view
        /// </summary>
        public static Color GetRefreshBackgroundColor(BindableObject view) => (Color)view.GetValue(RefreshBackgroundColorProperty);

        /// <summary>
        /// Sets the refresh background color for the list view
        /// </summary>
        public static void SetRefreshBackgroundColor(BindableObject view, Color value) => view.SetValue(RefreshBackgroundColorProperty, value);
    }
}
