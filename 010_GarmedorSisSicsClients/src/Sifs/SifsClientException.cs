/*
 * Exception subclass whose constructors pass their arguments unchanged to Exception.
 */
using System;

namespace Garmedor.Sis.Sics.Clients.Sifs
{
    [Serializable]
    public class SifsClientException : Exception
    {
        public SifsClientException() { }

        public SifsClientException(string message) : base(message) { }

        /// <summary>
        /// The causing exception stays reachable through InnerException.
        /// </summary>
        public SifsClientException(string message, Exception inner) : base(message, inner) { }
    }
}
