namespace Garmedor.Acmp.App.Libs.Interfaces.Barcode
{
	/// <summary>
	/// Model for barcode results
	/// </summary>
	public interface IBarcodeScanResult
	{
		/// <summary>
		/// Gets or sets a value indicating whether status of scan
		/// </summary>
		/// <value>
		/// <c>true</c> if scan [has success]; otherwise, <c>false</c>.
		/// </value>
		bool Success { get; set; }

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		/// <value>
		/// The text.
		/// </value>
		string Text { get; set; }
	}
}
