/*
 * Caps the size a wrapped view asks for when measured: the normal ContentView measurement runs
 * first, then its requested height and width are each clamped to optional maxima held in two
 * bindable properties.
 */
using Xamarin.Forms;

namespace Garmedor.Xamarin.Controls
{
    /// <inheritdoc />
    /// <summary>
    /// A view to wrap another view with OnMeasureOverride to limit the size of the view even for controls that ignore the request.
    /// </summary>
    public class SizeLimitView : ContentView
    {
        /// <summary>
        /// -1.0 means no maximum; any other value, including zero, caps the request.
        /// </summary>
        public static readonly BindableProperty MaximumWidthRequestProperty = BindableProperty.Create(nameof(MaximumWidthRequest), typeof(double), typeof(SizeLimitView), -1.0, BindingMode.OneWay, null, null, null, null, null);
        public static readonly BindableProperty MaximumHeightRequestProperty = BindableProperty.Create(nameof(MaximumHeightRequest), typeof(double), typeof(SizeLimitView), -1.0, BindingMode.OneWay, null, null, null, null, null);

        public double MaximumWidthRequest
        {
            get => (double)GetValue(MaximumWidthRequestProperty);
            set => SetValue(MaximumWidthRequestProperty, value);
        }
        public double MaximumHeightRequest
        {
            get => (double)GetValue(MaximumHeightRequestProperty);
            set => SetValue(MaximumHeightRequestProperty, value);
        }

        /// <summary>
        /// Only the Request part of the result is clamped; Minimum is returned as measured.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            SizeRequest sizeRequestMeasurements = base.OnMeasure(widthConstraint, heightConstraint);

            Size resultSize = sizeRequestMeasurements.Request;

            double maxHeight = this.MaximumHeightRequest;
            // Example: a measured height of 300 with a maximum of 200 becomes 200, while 150 stays
            // 150.
            if (maxHeight != -1.0 && resultSize.Height > maxHeight)
            {
                resultSize.Height = maxHeight;
            }

            double maxWidth = this.MaximumWidthRequest;
            if (maxWidth != -1.0 && resultSize.Width > maxWidth)
            {
                resultSize.Width = maxWidth;
            }

            // Size is a struct, so the clamped copy must be written back into the result.
            sizeRequestMeasurements.Request = resultSize;

            return sizeRequestMeasurements;
        }
    }
}
