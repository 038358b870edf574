/*
 * Keeps a content page's bottom padding at zero when its padding changes, leaving the other three
 * sides as they were set.
 */
using Garmedor.Acmp.App.Extensions.Markup.Localization;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Garmedor.Acmp.App.Views {
	public partial class HamburgerNavigationPage : global::Xamarin.Forms.FlyoutPage {
		public HamburgerNavigationPage() {
			InitializeComponent();
		}

		void ContentPage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if(e.PropertyName == nameof(ContentPage.Padding)) {
				var thick = ((ContentPage)sender).Padding;
				// Setting Padding raises this event again, and this check makes that second call
				// do nothing, so it never loops.
				if(thick.Bottom != 0) {
					thick.Bottom = 0;
					((ContentPage)sender).Padding = thick;
				}
			}
		}
	}
}
