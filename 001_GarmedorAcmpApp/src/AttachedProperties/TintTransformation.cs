/*
 * Attached Color property for FFImageLoading's CachedImage that tints the image. Each change of
 * the value replaces the image's tint transformation with one built from the new color as a hex
 * string, with solid-color mode on. GetColor and SetColor read and write the value on any
 * BindableObject.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.AttachedProperties
{
    public static class TintTransformation
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.CreateAttached("Color", typeof(Color), typeof(CachedImage), Color.Black, propertyChanged: OnColorPropertyChanged);

        private static void OnColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CachedImage image && newValue is Color color)
            {
                // Earlier tints are removed first so that repeated changes do not stack
                // transformations.
                image.Transformations.RemoveAll(x => x is FFImageLoading.Transformations.TintTransformation);
                image.Transformations.Add(new FFImageLoading.Transformations.TintTransformation(color.ToHex()) { EnableSolidColor = true });
            }
        }

        public static Color GetColor(BindableObject view)
        {
            return (Color)view.GetValue(ColorProperty);
        }

        public static void SetColor(BindableObject view, Color value)
        {
            view.SetValue(ColorProperty, value);
        }
    }
}
