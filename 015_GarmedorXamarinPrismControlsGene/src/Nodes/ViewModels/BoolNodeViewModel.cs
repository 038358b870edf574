/*
 * Boolean node whose text parsing treats empty input as false and otherwise accepts only the
 * framework's boolean spellings.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using System.Globalization;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class BoolNodeViewModel : ValueNodeViewModel<bool>, INodeRequired
    {
        public BoolNodeViewModel(IBasePropertyValidator propertyValidator, bool optionalInput) : base(propertyValidator, optionalInput)
        {
        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out bool result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = false;
                return true;
            }

            // bool.TryParse ignores case and the given culture, so "True" parses while "yes" or
            // "1" fails.
            return bool.TryParse(value, out result);
        }
    }
}
