/*
 * Acr.UserDialogs prompt settings with an added MultiLine flag, which defaults to false.
 */
using Acr.UserDialogs;

namespace Garmedor.Xamarin.Prism.Models
{
    public class PromptConfigExtended : PromptConfig
    {
        public bool MultiLine { get; set; }

        public PromptConfigExtended()
        {

        }
    }
}
