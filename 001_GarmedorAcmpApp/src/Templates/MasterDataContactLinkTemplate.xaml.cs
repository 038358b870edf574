/*
 * Defines a reusable Xamarin.Forms data template whose layout comes from its XAML markup, compiled
 * at build time.
 */
using Garmedor.Acmp.App.Converter;
using Garmedor.Acmp.App.Converter.ImageConverter;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.ViewModels.Interfaces;
using Garmedor.Xamarin.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterDataContactLinkTemplate : DataTemplate
	{
		public MasterDataContactLinkTemplate()
		{
			// Builds the template's content from that XAML; without this call the template would
			// be empty.
			InitializeComponent();
		}
	}
}
