#region

using System.Security.Cryptography;
using System.Text;

#endregion

namespace Garmedor.Sis.Tools.SmartCryptTools
{
    public static class KeyManager
    {
        /// <summary>
        /// Input is UTF-8 encoded; with PKCS#1 v1.5 padding its byte length must stay at least 11
        /// below the key's modulus size.
        /// </summary>
        public static string EncryptToBase64String(string data, string key)
        {
            using (var rsaCryptor = new RSACryptoServiceProvider())
            {
                rsaCryptor.FromXmlString(key);

                var content = Encoding.UTF8.GetBytes(data);
                var encryptedBytes = rsaCryptor.Encrypt(content,
                    false); //value false is used to use PKCS#1 v1.5 padding, means when true OAEP padding used
                return System.Convert.ToBase64String(encryptedBytes);
            }
        }
    }
}
