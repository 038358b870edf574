/*
 * Extends CollectionView so a view model can get an object that scrolls it, through a property
 * whose bindings carry values only from the view to the source.
 */
using System;
using Garmedor.Xamarin.Input;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Controls
{
    public class CollectionViewEx : CollectionView
    {
        public static readonly BindableProperty ScrollToCommandProperty = BindableProperty.Create("ScrollToCommand", typeof(ScrollToCommand), typeof(CollectionViewEx), null, BindingMode.OneWayToSource);
        public ScrollToCommand ScrollToCommand
        {
            get
            {
                return new ScrollToCommand(this);
            }
            set
            {
                throw new Exception("An attempt ot modify Read-Only property");
            }
        }

        public CollectionViewEx()
        {
            // Stores a command tied to this view as the property's value, so the OneWayToSource
            // binding can hand it to the source.
            SetValue(ScrollToCommandProperty, ScrollToCommand);
        }
    }
}
