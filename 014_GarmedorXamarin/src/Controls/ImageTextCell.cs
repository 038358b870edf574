using Xamarin.Forms;

namespace Garmedor.Xamarin.Controls
{
    /// <summary>
    /// A list row of an image followed by a text.
    /// </summary>
    public class ImageTextCell : ContentView
    {
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(ImageTextCell));

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ImageTextCell));

        public ImageTextCell()
        {
            var image = new Image { WidthRequest = 24, HeightRequest = 24 };
            image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));
            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(10, 5), Children = { image, label } };
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
