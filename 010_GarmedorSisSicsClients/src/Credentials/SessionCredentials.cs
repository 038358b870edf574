/*
 * Credentials that reconnect by an existing session id and a connection type.
 */
using System;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class SessionCredentials : ICredentials
    {
        public string ConnectionType { get; }

        [LogIgnore]
        public Guid SessionId { get; }

        public SessionCredentials(Guid sessionId, string connectionType)
        {
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            // The Guid is a struct and cannot be null, so it needs no check.
            SessionId = sessionId;
        }
    }
}
