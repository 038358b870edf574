/*
 * Pairs a header label with a value label, both defined in XAML. Header, ContentText and TextStyle
 * are bindable properties whose change callbacks copy each new value onto the matching inner
 * label. The value label starts with the application's LabelValue style, which TextStyle can
 * replace.
 */
using Prism;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPropertyLabel : ContentView
    {
        public DetailsPropertyLabel()
		{
            InitializeComponent();

            // Applied after InitializeComponent so the named ContentLabel exists; this style stays
            // until a non-null TextStyle replaces it.
            ContentLabel.Style = (Style)Application.Current.Resources["LabelValue"];
		}

        /// <summary>
        /// A null header becomes an empty string, so the inner label never gets null text.
        /// </summary>
        private static void HeaderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var label = bindable as DetailsPropertyLabel;
            if (label != null)
            {
                var valueLabel = label.HeaderLabel;
                valueLabel.Text = newValue?.ToString() ?? string.Empty;
            }
        }

        private static void ContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var label = bindable as DetailsPropertyLabel;
            if (label != null)
            {
                var valueLabel = label.ContentLabel;
                valueLabel.Text = newValue?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// A null or non-Style value leaves the current style in place, so clearing TextStyle does
        /// not restore LabelValue.
        /// </summary>
        private static void StyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var label = bindable as DetailsPropertyLabel;
            if (label != null && newValue is Style newStyle)
            {
                label.ContentLabel.Style = newStyle;
            }
        }

        /// <summary>
        /// The change callback runs only when the stored value changes, so the empty default alone
        /// never writes to HeaderLabel.
        /// </summary>
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(string), typeof(DetailsPropertyLabel), string.Empty, propertyChanged: HeaderChanged);
        public string Header
        {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public static readonly BindableProperty ContentTextProperty = BindableProperty.Create(nameof(ContentText), typeof(string), typeof(DetailsPropertyLabel), string.Empty, propertyChanged: ContentChanged);
        public string ContentText
        {
            get => (string)GetValue(ContentTextProperty);
            set => SetValue(ContentTextProperty, value);
        }

        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(Style), typeof(DetailsPropertyLabel), null, propertyChanged: StyleChanged);
        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set => SetValue(TextStyleProperty, value);
        }
	}
}
