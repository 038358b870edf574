// Stands in for ZXing.Net.Mobile (ZXingScannerView, ZXingDefaultOverlay, ZXingBarcodeImageView,
// MobileBarcodeScanningOptions, MobileBarcodeScanner) with plain Xamarin.Forms views over the served ZXing.Net:
// there is no camera, so the host hands a scanned text to RaiseScanResult while the view is scanning; the
// barcode image view encodes its value into a matrix with ZXing.Net.
using System;
using Xamarin.Forms;
using ZXing.Common;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool AutoRotate { get; set; }

        public bool TryHarder { get; set; }
    }

    public interface IMobileBarcodeScanner
    {
    }

    public class MobileBarcodeScanner : IMobileBarcodeScanner
    {
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }

        public MobileBarcodeScanningOptions Options { get; set; } = new MobileBarcodeScanningOptions();

        /// <summary>
        /// What the camera would do on reading a code: passes it on while scanning.
        /// </summary>
        public void RaiseScanResult(Result result)
        {
            if (IsScanning)
                OnScanResult?.Invoke(result);
        }
    }

    public class ZXingDefaultOverlay : Grid
    {
    }

    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty = BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE,
            propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Encode());
        public static readonly BindableProperty BarcodeOptionsProperty = BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), null,
            propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Encode());
        public static readonly BindableProperty BarcodeValueProperty = BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), null,
            propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Encode());

        public BarcodeFormat BarcodeFormat { get => (BarcodeFormat)GetValue(BarcodeFormatProperty); set => SetValue(BarcodeFormatProperty, value); }
        public EncodingOptions BarcodeOptions { get => (EncodingOptions)GetValue(BarcodeOptionsProperty); set => SetValue(BarcodeOptionsProperty, value); }
        public string BarcodeValue { get => (string)GetValue(BarcodeValueProperty); set => SetValue(BarcodeValueProperty, value); }

        /// <summary>
        /// The encoded barcode (null while there is no value), for a front end to draw.
        /// </summary>
        public BitMatrix Matrix { get; private set; }

        private void Encode()
        {
            var options = BarcodeOptions ?? new EncodingOptions();
            Matrix = string.IsNullOrEmpty(BarcodeValue) ? null
                : new MultiFormatWriter().encode(BarcodeValue, BarcodeFormat, options.Width, options.Height, options.Hints);
            OnPropertyChanged(nameof(Matrix));
        }
    }
}
