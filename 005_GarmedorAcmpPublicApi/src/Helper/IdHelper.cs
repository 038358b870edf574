/*
 * Builds a braced, uppercase, GUID-shaped string from the MD5 hash of a UTF-8 string. The hash
 * bytes are written in order into the hex slots of a character template. Unlike new Guid(byte[]),
 * no bytes are reordered, so the first hash byte always becomes the first two hex digits.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Garmedor.Sis.Sics.Interfaces;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Helper
{
    public static class IdHelper
    {
        /// <summary>
        /// Holds one template position per hash byte; each byte fills that position and the next.
        /// The 16 entries match MD5's 16-byte output.
        /// </summary>
        private static readonly byte[] GuidHexIndexes = new byte[] { 1, 3, 5, 7, 10, 12, 15, 17, 20, 22, 25, 27, 29, 31, 33, 35 };

        /// <summary>
        /// computes a md5 hash of the provided input and then transforms it into a guid.
        /// </summary>
        public static string AcmpGetHashGUID(string input)
        {
            var hash = default(Byte[]);
            using (var md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
            }

            // The template already holds the braces and hyphens; only the X placeholders are
            // overwritten.
            var guidAsCharArray = new[] { '{', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', '-', 'X', 'X', 'X', 'X', '-', 'X', 'X', 'X', 'X', '-', 'X', 'X', 'X', 'X', '-', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', '}' };
            for (var i = 0; i < hash.Length; i++)
            {
                var hexCharAsByte = hash[i];
                var guidArrayIndex = GuidHexIndexes[i];
                // The high nibble is written first, so a byte 0x3A writes '3' and then 'A'.
                guidAsCharArray[guidArrayIndex] = "0123456789ABCDEF"[(0xF0 & hexCharAsByte) >> 4];
                guidAsCharArray[guidArrayIndex + 1] = "0123456789ABCDEF"[0x0F & hexCharAsByte];
            }

            return new string(guidAsCharArray);
        }

    }
}
