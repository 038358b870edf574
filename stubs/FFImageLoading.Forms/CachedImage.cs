// Stands in for FFImageLoading's CachedImage and TintTransformation: a plain Xamarin.Forms Image that keeps the
// transformations asked for (nothing is drawn headless, so a tint is only recorded).
using System.Collections.Generic;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}

namespace FFImageLoading.Transformations
{
    public class TintTransformation : ITransformation
    {
        public TintTransformation(string hexColor) => HexColor = hexColor;

        public string HexColor { get; set; }

        public bool EnableSolidColor { get; set; }
    }
}

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();
    }
}
