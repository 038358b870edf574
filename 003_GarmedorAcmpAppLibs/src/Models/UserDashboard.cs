/*
 * Dashboard items stored per user name, server and credential type; the debugger display shows
 * those three keys without quotes.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Models
{
    [DebuggerDisplay("Username={Username,nq}, Server={Server,nq}, CredentialType={CredentialType,nq}")]
    public class UserDashboard
    {
        public string Username { get; set; }
        public string Server { get; set; }
        public CredentialType CredentialType { get; set; }
        public List<AcmpData> Items { get; set; }
    }
}
