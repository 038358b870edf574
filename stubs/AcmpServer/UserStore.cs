// Stands in for the management server's user administration: users from the data file, sessions and login tokens in memory.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using Garmedor.Sis.Sics.Interfaces;

namespace AcmpServer
{
    /// <summary>
    /// A signed-in connection: its session id and message keys. A session outlives its WebSocket
    /// (the client may resume it) until the user logs out or the server stops.
    /// </summary>
    public class SicsSession
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Username { get; set; }
        public Guid SecretKey { get; } = Guid.NewGuid();
        public Guid InitializationVector { get; } = Guid.NewGuid();
    }

    public class User
    {
        public string Username { get; set; }

        /// <summary>
        /// Set for domain users (acmpDomain sign-in), null for server users (acmp2).
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// The password is stored as Hashing.Hash(password, Salt, IterationCount) only.
        /// </summary>
        public string Salt { get; set; }
        public int IterationCount { get; set; }
        public string PasswordHash { get; set; }

        public bool HasPasswordHash(string hash)
        {
            return hash != null && CryptographicOperations.FixedTimeEquals(Convert.FromBase64String(PasswordHash), Convert.FromBase64String(hash));
        }
    }

    public class UserStore
    {
        private readonly ConcurrentDictionary<Guid, SicsSession> sessions = new ConcurrentDictionary<Guid, SicsSession>();
        private readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        public List<User> Users { get; set; } = new List<User>();

        public static UserStore Load(string path) => JsonSerializer.Deserialize<UserStore>(File.ReadAllText(path));

        public User Find(string username, string domain = null)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Username, username, StringComparison.OrdinalIgnoreCase)
                && string.Equals(u.Domain ?? string.Empty, domain ?? string.Empty, StringComparison.OrdinalIgnoreCase));
        }

        public bool DomainExists(string domain) => Users.Any(u => u.Domain != null && string.Equals(u.Domain, domain, StringComparison.OrdinalIgnoreCase));

        public SicsSession CreateSession(User user)
        {
            var session = new SicsSession { Username = user.Username };
            sessions[session.Id] = session;
            return session;
        }

        public SicsSession FindSession(Guid id) => sessions.TryGetValue(id, out var session) ? session : null;

        public string CreateToken(User user)
        {
            var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
            tokens[token] = user.Username;
            return token;
        }

        public bool IsTokenOf(string token, User user) => token != null && tokens.TryGetValue(token, out var username) && username == user.Username;

        /// <summary>
        /// Ends the session and the token (when it is the session user's).
        /// </summary>
        public void LogOut(SicsSession session, string token)
        {
            sessions.TryRemove(session.Id, out _);
            if (token != null && tokens.TryGetValue(token, out var username) && username == session.Username)
            {
                tokens.TryRemove(token, out _);
            }
        }
    }
}
