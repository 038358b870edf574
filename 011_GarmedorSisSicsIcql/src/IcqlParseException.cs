using System;

namespace Garmedor.Sis.Sics.Icql;

/// <summary>
/// Represents errors that occur during ICQL parsing.
/// </summary>
[Serializable]
public class IcqlParseException : Exception
{
    public IcqlParseException(string message) : base(message) { }
    /// <summary>
    /// Keeps the underlying error as InnerException so callers can report the cause.
    /// </summary>
    public IcqlParseException(string message, Exception innerException) : base(message, innerException) { }
}
