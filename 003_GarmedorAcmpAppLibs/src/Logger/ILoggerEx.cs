using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Logger
{
	/// <inheritdoc />
	/// <summary>
	/// Logger that can get Updated
	/// </summary>
	public interface ILoggerEx : ILogger
	{
		/// <summary>
		/// Gets or sets a value indicating whether this instance is active.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
		/// </value>
		bool IsActive { get; set; }

		/// <summary>
		/// Updates the logger.
		/// </summary>
		/// <param name="newLogger">The new logger.</param>
		void UpdateLogger(LoggerBase newLogger);
	}

}
