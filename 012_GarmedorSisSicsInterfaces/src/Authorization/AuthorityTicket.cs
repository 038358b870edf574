/*
 * Plain data holder that pairs a username and password hash fields with a set of rights and an
 * expiry time; it has no logic.
 */
using System;
using System.Collections.Generic;

namespace Garmedor.Sis.Sics.Interfaces.Authorization
{
    public class AuthorityTicket
    {
        public string Username { get; set; }

        public string PasswordHash { get; set; }

        public HashSet<string> Rights { get; set; }

        public DateTime ExpiresOn { get; set; }

        public string PasswordSalt { get; set; }

        public int PasswordHashIterationCount { get; set; }
    }
}
