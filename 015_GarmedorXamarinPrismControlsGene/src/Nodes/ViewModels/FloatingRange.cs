/*
 * Double range that passes its bounds and hide-text flag straight to the generic range.
 */
using Garmedor.Xamarin.Prism.ControlsGenerator.Models;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class FloatingRange : Range<double>
    {
        public FloatingRange(double min, double max, bool hideText) : base(min, max, hideText)
        {

        }
    }
}
