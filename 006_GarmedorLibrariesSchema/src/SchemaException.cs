/*
 * Defines a serializable exception for schema errors, carrying a message and optionally the
 * exception that caused it.
 */
using System;

namespace Garmedor.Libraries.Schema
{
	[Serializable]
	public class SchemaException : Exception
	{
		#region Constructor

		/// <summary>
		/// Chains to the two-argument constructor, passing null as the inner exception.
		/// </summary>
		public SchemaException(string message) : this(message, null)
		{
		}

		public SchemaException(string message, Exception innerException) : base(message, innerException)
		{ }

		#endregion
	}
}
