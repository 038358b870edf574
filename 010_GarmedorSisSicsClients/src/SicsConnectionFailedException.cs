using System;

namespace Garmedor.Sis.Sics.Clients
{
    /// <summary>
    /// Thrown when a client could not open its connection.
    /// </summary>
    [Serializable]
    public class SicsConnectionFailedException : SicsClientException
    {
        public ConnectionFailedInfo ConnectionFailedInfo { get; }

        public SicsConnectionFailedException(ConnectionFailedInfo connectionFailedInfo, string message)
            : base($"{message} ({connectionFailedInfo})")
        {
            ConnectionFailedInfo = connectionFailedInfo;
        }
    }
}
