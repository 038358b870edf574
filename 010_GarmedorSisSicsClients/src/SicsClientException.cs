using System;
using Garmedor.Sis.Sics.Interfaces.Messages;


namespace Garmedor.Sis.Sics.Clients
{
	/// <summary>
	/// This exception occurs when a problem has occured on the clientside during usage of SicsClients.
	/// </summary>
	[Serializable]
	public class SicsClientException : Exception
	{
		/// <summary>
		/// Stays null when built through a constructor without an error code, so callers must check
		/// HasValue before reading it.
		/// </summary>
		public ErrorCode? ErrorCode { get; }


#region Constructors and Destructors


		public SicsClientException(string message) : base(message)
		{
		}

		public SicsClientException(ErrorCode errorCode, string message) : base(message)
		{
			ErrorCode = errorCode;
		}

		public SicsClientException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public SicsClientException(ErrorCode errorCode, string message, Exception innerException) : base(message, innerException)
		{
			ErrorCode = errorCode;
		}


#endregion
	}
}
