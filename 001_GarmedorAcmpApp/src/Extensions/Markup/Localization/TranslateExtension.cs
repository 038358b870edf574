/*
 * XAML markup extension that looks up its Text as a key in the app's text resources. If no entry
 * exists it returns the key itself, and if Text is null it returns an empty string.
 */
using Garmedor.Acmp.App.Resources;

using System;
using System.Resources;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Extensions.Markup.Localization
{
	[ContentProperty(nameof(Text))]
	public class TranslateExtension : IMarkupExtension
	{
        private static readonly ResourceManager ResMgr = TextResources.ResourceManager;
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return string.Empty;

            // GetString resolves the key for the current UI culture.
            var translation = ResMgr.GetString(Text);

            if (translation == null)
                translation = Text;

            return translation;
        }
    }
}
