/*
 * Encrypts and decrypts with AES, using the caller's key and IV and the provider's default mode
 * and padding. The string overloads add a UTF-8 and Base64 layer around the byte overloads, and
 * decryption undoes it in reverse order. Both byte overloads go through Crypt, passing a delegate
 * that builds an encryptor or decryptor from the fresh provider. Crypt streams the whole input
 * into memory and returns the result.
 */
#region


using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace Garmedor.Sis.Tools.SmartCryptTools
{
    public static class SmartCrypt
    {
        #region Public Methods and Operators

        public static string Encrypt(string data, byte[] key, byte[] iv)
        {
            return System.Convert.ToBase64String(
                Encrypt(Encoding.UTF8.GetBytes(data), key, iv));
        }

        public static byte[] Encrypt(byte[] data, byte[] key, byte[] iv)
        {
            return Crypt(data, algorithm => algorithm.CreateEncryptor(key, iv));
        }

        public static string Decrypt(string data, byte[] key, byte[] iv)
        {
            // Input must be the Base64 text Encrypt produced; bad Base64 throws FormatException
            // before any decryption.
            var decrypt = Decrypt(System.Convert.FromBase64String(data), key, iv);

            return Encoding.UTF8.GetString(decrypt);
        }

        public static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
        {
            return Crypt(data, algorithm => algorithm.CreateDecryptor(key, iv));
        }

        /// <summary>
        /// A new provider is made per call, so no state is shared between calls.
        /// </summary>
        private static byte[] Crypt(byte[] data, Func<AesCryptoServiceProvider, ICryptoTransform> createCryptor)
        {
            using (var algorithm = new AesCryptoServiceProvider())
            using (var cryptor = createCryptor(algorithm))
            using (var memoryStream = new MemoryStream())
            {
                try
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, cryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(data, 0, data.Length);
                        // Writes the last padded block; when decrypting, a wrong key or IV can
                        // fail here as a padding error.
                        cryptoStream.FlushFinalBlock();
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("CRYPTO WARNING -------> {0}, {1}", ex.Message, ex.Source);
                    System.Console.WriteLine("CRYPTO !! WARNING -------> {0}",
                        new FormatException(string.Empty, ex));
                    // The console lines are only a side effect; the original exception reaches the
                    // caller unchanged.
                    throw;
                }
                // ToArray still works after the CryptoStream has closed memoryStream.
                return memoryStream.ToArray();
            }
        }

        #endregion
    }
}
