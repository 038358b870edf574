using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin
{
    /// <summary>
    /// An image source drawn in one colour, e.g. a toolbar icon in the theme's OnPrimary colour. Usable
    /// as an element or as a markup extension ({xamarin:TintedImageSource Color=..., Source=save.png});
    /// the platform's TintedImageSourceHandler draws it.
    /// </summary>
    public class TintedImageSource : ImageSource, IMarkupExtension<ImageSource>
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(TintedImageSource), null, propertyChanged: OnChanged);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(TintedImageSource), Color.Default, propertyChanged: OnChanged);

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public override bool IsEmpty => Source == null || Source.IsEmpty;

        public ImageSource ProvideValue(IServiceProvider serviceProvider) => this;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;

        private static void OnChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TintedImageSource)bindable).OnSourceChanged();
        }
    }
}
