/*
 * Client exception thrown when a reply reports an authorization failure. It keeps the request's
 * message id, the authorization result and the missing rights. A null list of missing rights
 * becomes an empty array, so MissingRights is never null.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Interfaces.UserManagement;

namespace Garmedor.Sis.Sics.Icql
{
    [Serializable]
    public class NotAuthorizedException : IcqlClientException
    {
        public Guid MessageId { get; }

        public AuthorizationResult Result { get; set; }

        public IReadOnlyList<string> MissingRights { get; }

        public NotAuthorizedException(string message, Guid messageId, AuthorizationResult result,
            IReadOnlyList<string> missingRights = null)
            : base(message)
        {
            MessageId = messageId;
            Result = result;
            MissingRights = missingRights ?? new string[] { };
        }
    }
}
