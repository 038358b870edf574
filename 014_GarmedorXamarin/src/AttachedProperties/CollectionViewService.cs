using System.Windows.Input;
using Xamarin.Forms;

namespace Garmedor.Xamarin.AttachedProperties
{
    /// <summary>
    /// Attached properties for a Collectionview
    /// </summary>
    public static class CollectionViewService
    {
        /// <summary>
        /// Attached property for a collectionview's long tap command
        /// </summary>
        public static readonly BindableProperty LongTapCommandProperty =
            BindableProperty.CreateAttached("LongTapCommand", typeof(ICommand), typeof(CollectionView), null);

        /// <summary>
        /// Returns the collectionview's long tap command
        /// </summary>
        public static ICommand GetLongTapCommand(BindableObject view) => (ICommand)view.GetValue(LongTapCommandProperty);

        /// <summary>
        /// Stores the command on the view; there is no default, so an unset view returns null and
        /// callers check before executing.
        /// </summary>
        public static void SetLongTapCommand(BindableObject view, ICommand value) => view.SetValue(LongTapCommandProperty, value);
    }
}
