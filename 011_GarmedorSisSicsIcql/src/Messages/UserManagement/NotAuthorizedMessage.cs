/*
 * ICQL reply whose sequence and action are ICQL and NOTAUTHORIZED, carrying an authorization
 * result and the missing right names.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Interfaces.UserManagement;

namespace Garmedor.Sis.Sics.Icql.Messages.UserManagement
{
    [Serializable]
    [IcqlMessage("ICQL", "NOTAUTHORIZED")]
    public class NotAuthorizedMessage : IcqlMessage
    {
        public AuthorizationResult Result { get; set; }

        public List<string> MissingRights { get; set; }
    }
}
