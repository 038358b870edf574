/*
 * Shows or hides a toolbar item by adding it to, or removing it from, the ToolbarItems of its
 * parent page. A change of IsVisible, of parent or of binding context all lead to one static
 * handler. On platforms other than iOS, that handler queues the add or remove on the main thread.
 * The parent page is cached when the parent is set. The handler does nothing until that parent is
 * a page with a toolbar collection.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Controls
{
    public class HideableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(
            propertyName: "IsVisible",
            returnType: typeof(bool),
            declaringType: typeof(HideableToolbarItem),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnIsVisibleChanged);

        /// <summary>
        /// Page this item is attached to. It is null when the parent is not a Page, and then the
        /// handler returns early.
        /// </summary>
        private Page internalParent;

        public HideableToolbarItem()
        {
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            internalParent = Parent as Page;
            // Applies the current visibility to the new parent. For example, an item created with
            // IsVisible false is taken off the page's toolbar once it lands there.
            OnIsVisibleChanged(this, false, IsVisible);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Brings the page's toolbar back in line with the current IsVisible whenever the
            // binding context changes.
            OnIsVisibleChanged(this, IsVisible, IsVisible);
        }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        private static void OnIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // On iOS the toolbar is never changed, whatever the value.
            if (Device.RuntimePlatform == Device.iOS) return;

            var view = bindable as HideableToolbarItem;
            if (view.internalParent?.ToolbarItems is null) return;
            IList<ToolbarItem> items = view.internalParent.ToolbarItems;
            if (newValue is bool)
            {
                // The collection is changed on the main thread, later: the Contains checks and
                // the visibility then current keep the item from being added twice or removed
                // when it is absent, also after several changes in a row.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (view.IsVisible && !items.Contains(view))
                    {
                        items.Add(view);
                    }
                    else if (!view.IsVisible && items.Contains(view))
                    {
                        items.Remove(view);
                    }
                });
            }
        }
    }
}
