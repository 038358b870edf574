/*
 * Shows a barcode scanner page whose camera scans only while the page is on screen, and re-raises
 * each decoded result through its own OnScan event. One static options object is shared by every
 * instance.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using Prism.Behaviors;
using Xamarin.Forms.Internals;
using ZXing;

namespace Garmedor.Acmp.App.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Scanner : ContentPage
	{
		/// <summary>
		/// All pages share these options; TryHarder spends more time per frame to find harder
		/// barcodes.
		/// </summary>
		private static readonly MobileBarcodeScanningOptions ScannerOptions = new MobileBarcodeScanningOptions
		{
			AutoRotate = false,
			TryHarder = true
		};

		public class ScanResultEventArgs : EventArgs
        {
			public Result Result { get; set; }
        }

		public event EventHandler<ScanResultEventArgs> OnScan;

		public Scanner()
		{
			InitializeComponent();
			
			scannerView.Options = ScannerOptions;
			scannerView.OnScanResult += (result) =>
			{
				OnScan?.Invoke(this, new ScanResultEventArgs { Result = result });
			};
			
			// InputTransparent lets touches reach the scanner view beneath the overlay.
			var defaultOverlay = new ZXingDefaultOverlay { InputTransparent = true };
			scannerViewGrid.Children.Add(defaultOverlay);
		}

		protected override void OnAppearing()
		{
			// Scanning stops again in OnDisappearing, so the camera runs only while the page is
			// shown.
			scannerView.IsScanning = true;

			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			scannerView.IsScanning = false;

			base.OnDisappearing();
		}
	}
}
