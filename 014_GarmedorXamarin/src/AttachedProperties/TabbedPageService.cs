/*
 * Keeps a TabbedPage's current tab in step with an attached int index, which defaults to -1. When
 * the index changes and the page already has enough children, the matching child becomes current
 * at once. Otherwise a ChildAdded handler waits until enough children exist, selects the tab and
 * removes itself. It then starts writing the user's later tab switches back into the index through
 * CurrentPageChanged. Both paths go through SetSelectedTab, which changes CurrentPage and then
 * stores the index.
 */
using Xamarin.Forms;

namespace Garmedor.Xamarin.AttachedProperties
{
    /// <summary>
    /// Attached properties for a tabbed page
    /// </summary>
    public static class TabbedPageService
    {
        /// <summary>
        /// Property for the currently selected tab
        /// </summary>
        public static readonly BindableProperty SelectedTabIndexProperty =
            BindableProperty.CreateAttached("SelectedTabIndex", typeof(int), typeof(TabbedPageService), -1, propertyChanged: SelectedTabIndexChanged);

        private static void SelectedTabIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TabbedPage tabbedPage)
            {
                int newIndex = (int)newValue;

                // The index is valid only when 0 <= index < Children.Count. With three tabs, index
                // 2 is selected at once, while 3 or -1 wait for more children.
                if (tabbedPage.Children.Count > newIndex && newIndex >= 0)
                {
                    SetSelectedTab(tabbedPage, newIndex);
                }
                else
                {
                    tabbedPage.ChildAdded -= ChildAdded;
                    tabbedPage.ChildAdded += ChildAdded;

                    // Captures this call's tabbedPage and newIndex and applies the same range
                    // check on each added child.
                    void ChildAdded(object sender, ElementEventArgs e)
                    {
                        if (tabbedPage.Children.Count > newIndex && newIndex >= 0)
                        {
                            tabbedPage.ChildAdded -= ChildAdded;
                            SetSelectedTab(tabbedPage, newIndex);

                            tabbedPage.CurrentPageChanged += (s, _) =>
                            {
                                // IndexOf returns -1 when CurrentPage is not among Children, and
                                // that case is skipped.
                                var index = tabbedPage.Children.IndexOf(tabbedPage.CurrentPage);
                                if (index >= 0)
                                {
                                    SetSelectedTabIndex(tabbedPage, index);
                                }
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The caller must ensure newIndex is in range, because Children[newIndex] is read without
        /// a check.
        /// </summary>
        private static void SetSelectedTab(TabbedPage tabbedPage, int newIndex)
        {
            tabbedPage.CurrentPage = tabbedPage.Children[newIndex];
            SetSelectedTabIndex(tabbedPage, newIndex);
        }

        /// <summary>
        /// Gets the selected tab index
        /// </summary>
        public static int GetSelectedTabIndex(BindableObject view) => (int)view.GetValue(SelectedTabIndexProperty);

        /// <summary>
        /// Sets the selected tab index
        /// </summary>
        public static void SetSelectedTabIndex(BindableObject view, int value) => view.SetValue(SelectedTabIndexProperty, value);
    }
}
