/*
 * Applies the "Selected" visual state to CollectionView item views as they are added, so items
 * that are already selected show as selected once rendered. The behavior keeps the CollectionView
 * it is attached to and listens to its ChildAdded event. It compares each new child's
 * BindingContext with SelectedItem in single mode or with SelectedItems in multiple mode.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Behavior
{
    public class SelectionStateCollectionViewBehavior : Behavior<CollectionView>
    {
        /// <summary>
        /// Set on attach and cleared on detach, and read by OnChildAdded.
        /// </summary>
        CollectionView AssociatedObject { get; set; }

        protected override void OnAttachedTo(CollectionView bindable)
        {
            AssociatedObject = bindable;

            bindable.ChildAdded += OnChildAdded;

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CollectionView bindable)
        {
            AssociatedObject = null;

            bindable.ChildAdded -= OnChildAdded;

            base.OnDetachingFrom(bindable);
        }

        private void OnChildAdded(object sender, ElementEventArgs e)
        {
            // set the selection state to the template Item as soon as the first item is set and the CollectionView is rendered
            if (AssociatedObject.SelectionMode == SelectionMode.Single)
            {

                var selectedItem = AssociatedObject.SelectedItem;

                if (selectedItem == null)
                {
                    return;
                }

                // Reference comparison between the added view's binding context and the selected
                // item; a null element gives a null context here.
                if (e.Element?.BindingContext == selectedItem)
                {
                    VisualStateManager.GoToState(e.Element as VisualElement, "Selected");
                }
            }
            else if (AssociatedObject.SelectionMode == SelectionMode.Multiple)
            {
                IList<object> selectedItems = AssociatedObject.SelectedItems;

                // With no selection, the added view keeps whatever state it already has.
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }


                if (selectedItems.Contains(e.Element?.BindingContext))
                {
                    VisualStateManager.GoToState(e.Element as VisualElement, "Selected");
                }
            }
        }
    }
}
