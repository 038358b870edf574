/*
 * Adds string extension methods that encrypt and decrypt text with AES, using a key derived from a
 * password. Encrypt takes the random IV of a fresh Aes instance, derives the key through
 * CreateKey, and returns "base64(ciphertext);base64(IV)". Decrypt splits that format at the first
 * semicolon, derives the key again from the same password, and runs the stream pipeline in
 * reverse. Both sides use the Aes defaults for mode and padding, and the default UTF-8 encoding of
 * StreamWriter and StreamReader, so changing any of these on one side only breaks decryption of
 * stored values.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Garmedor.Acmp.App.Extensions
{
    public static class Cryptography
    {
        public static string Encrypt(this string clearValue, string encryptionKey)
        {
            // Aes.Create supplies a new random IV on each call, so encrypting the same text twice
            // gives different output. Only the key is overwritten.
            using (Aes myAes = Aes.Create())
            {
                myAes.Key = CreateKey(encryptionKey);
                byte[] encrypted = AesEncryptStringToBytes(clearValue, myAes.Key, myAes.IV);
                // The base64 alphabet never contains ';', so Decrypt can split the string at the
                // first semicolon without ambiguity.
                return Convert.ToBase64String(encrypted) + ";" + Convert.ToBase64String(myAes.IV);
            }
        }

        private static byte[] AesEncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
            {
                // An empty string counts as missing here too, so Encrypt throws for "" and never
                // produces a value for it.
                throw new ArgumentNullException(nameof(plainText));
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException(nameof(iv));
            }

            byte[] encrypted = null;

            // Create an Aes object
            // with the specified key and IV.
            using (Aes myAes = Aes.Create())
            {
                myAes.Key = key;
                myAes.IV = iv;

                // Create an encryptor to perform the stream transform.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (ICryptoTransform encryptor = myAes.CreateEncryptor())
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            // Disposing the writer flushes it. Disposing the CryptoStream then
                            // writes the final padded block, so the ciphertext is complete only
                            // after both using blocks have closed.
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                                //Write all data to the stream.
                                swEncrypt.Write(plainText);
                            }
                        }
                    }

                    // The CryptoStream has already closed msEncrypt at this point.
                    // MemoryStream.ToArray still returns the buffered bytes after the stream is
                    // closed.
                    encrypted = msEncrypt.ToArray();
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        public static string Decrypt(this string encryptedValue, string encryptionKey)
        {
            // Null, empty, a missing ';' or a ';' at position 0 all return null instead of
            // throwing.
            if (string.IsNullOrEmpty(encryptedValue) || encryptedValue.IndexOf(';') <= 0)
            {
                return null;
            }

            // The IV is everything after the first ';'. For example, "QUJD;WFla" gives the
            // ciphertext part "QUJD" and the IV part "WFla".
            string iv = encryptedValue.Substring(
                encryptedValue.IndexOf(';') + 1,
                encryptedValue.Length - encryptedValue.IndexOf(';') - 1);

            encryptedValue = encryptedValue.Substring(0, encryptedValue.IndexOf(';'));
            // A ciphertext or IV part that is not valid base64 makes Convert.FromBase64String
            // throw FormatException. The key is derived from the password on every call, exactly
            // as Encrypt does it.
            return AesDecryptStringFromBytes(Convert.FromBase64String(encryptedValue), CreateKey(encryptionKey), Convert.FromBase64String(iv));
        }

        private static string AesDecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length == 0)
            {
                throw new ArgumentNullException(nameof(cipherText));
            }

            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException(nameof(iv));
            }

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            // Create an Aes object
            // with the specified key and IV.
            using (Aes myAes = Aes.Create())
            {
                myAes.Key = key;
                myAes.IV = iv;

                // Create a decryptor to perform the stream transform.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (ICryptoTransform decryptor = myAes.CreateDecryptor())
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            // ReadToEnd decodes as UTF-8 unless a byte order mark says otherwise,
                            // which matches what StreamWriter wrote.
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                // Read the decrypted bytes from the decrypting stream
                                // and place them in a string.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }

            return plaintext;
        }

        /// <summary>
        /// Derives keyBytes bytes with Rfc2898DeriveBytes (PBKDF2) from the password, the fixed
        /// salt and the iteration count. The same password therefore always yields the same key,
        /// and values encrypted earlier can only be decrypted while the salt, the iteration count
        /// and the 32-byte default all stay the same.
        /// </summary>
        private static byte[] CreateKey(string password, int keyBytes = 32)
        {
            // Placeholder salt; the real value must be supplied by the deployment.
            byte[] salt = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
            const int iterations = 300;

            var keyGenerator = new Rfc2898DeriveBytes(password, salt, iterations);
            return keyGenerator.GetBytes(keyBytes);
        }
    }
}
