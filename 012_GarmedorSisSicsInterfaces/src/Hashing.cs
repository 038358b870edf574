using System;
using System.Security.Cryptography;
using System.Text;

namespace Garmedor.Sis.Sics.Interfaces
{
    /// <summary>
    /// The password hash of the acmp handshakes (password version 4); the server stores the same
    /// value with the salt and iteration count it sends.
    /// </summary>
    public static class Hashing
    {
        /// <summary>
        /// PBKDF2 with HMAC-SHA256 over the UTF-8 password and the base64-decoded salt, 32 bytes,
        /// as base64.
        /// </summary>
        public static string Hash(string password, string salt, int iterationCount)
        {
            return Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), Convert.FromBase64String(salt), iterationCount, HashAlgorithmName.SHA256, 32));
        }
    }
}
