using System;

namespace Garmedor.Logging
{
	/// <summary>
	/// Context class that allows to manipulate the LogPrefix in using statements
	/// </summary>
	public sealed class LoggerPrefixContext : IDisposable
	{
		private readonly ILogger logger;

		/// <summary>
		/// The context only pops on Dispose; the matching push happens in the logger that created
		/// it.
		/// </summary>
		public LoggerPrefixContext(ILogger logger)
		{
			this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
		}

		public void Dispose()
		{
			// Disposing twice pops twice, so each context must be disposed exactly once.
			logger.PopPrefix();
		}
	}

}
