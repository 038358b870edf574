/*
 * Defines a serializable exception carrying a message and, optionally, the exception that caused
 * it.
 */
namespace Garmedor.Sis.Sics.Icql
{
  using System;

  [Serializable]
  public class IcqlClientException : Exception
  {
    public IcqlClientException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Passes the cause to the base Exception, which exposes it as InnerException.
    /// </summary>
    public IcqlClientException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
