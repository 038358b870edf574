using Xamarin.Forms;

namespace Garmedor.Xamarin.AttachedProperties
{
    /// <summary>
    /// Attached proeprties to customize the behavior and design of Buttons
    /// </summary>
    public static class ButtonService
    {
        /// <summary>
        /// Attached property for centering the icon of a button
        /// </summary>
        public static readonly BindableProperty ButtonIconCenteredProperty =
            BindableProperty.CreateAttached("ButtonIconCentered", typeof(bool), typeof(SearchBarService), default(bool));

        /// <summary>
        /// Controls whether the icon of the button is centered or to the left
        /// </summary>
        public static bool GetButtonIconCentered(BindableObject view) => (bool)view.GetValue(ButtonIconCenteredProperty);

        /// <summary>
        /// Stores whether the button icon is centered; buttons that never set it read false, which
        /// keeps the icon to the left.
        /// </summary>
        public static void SetButtonIconCentered(BindableObject view, bool value) => view.SetValue(ButtonIconCenteredProperty, value);
    }
}
