using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Garmedor.Sis.Tools.SmartCryptTools;

namespace Garmedor.Sis.Sics.Interfaces.Serialization
{
    /// <summary>
    /// The bytes of every message, body and tunnel: XmlSerializer output as UTF-8 without a byte
    /// order mark or XML declaration; then GZip when compressed; then AES (SmartCrypt) with the
    /// 16 bytes of kv and iv when a key is given. Reading undoes the steps in reverse order.
    /// </summary>
    public static class SicsMessageSerializers
    {
        private static readonly XmlWriterSettings WriterSettings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), OmitXmlDeclaration = true };

        public static byte[] SerializeObject(this object o, bool compressed = false, Guid? kv = null, Guid? iv = null)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, WriterSettings))
                {
                    new XmlSerializer(o.GetType()).Serialize(writer, o);
                }
                var data = stream.ToArray();
                if (compressed)
                {
                    data = Compress(data);
                }
                return kv.HasValue && iv.HasValue ? SmartCrypt.Encrypt(data, kv.Value.ToByteArray(), iv.Value.ToByteArray()) : data;
            }
        }

        public static object DeserializeObjectToType(Type type, byte[] data, bool compressed = false, Guid? kv = null, Guid? iv = null)
        {
            using (var reader = CreateReader(data, compressed, kv, iv))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }

        /// <summary>
        /// Gives default (null) when the data is empty or its root element is not a T.
        /// </summary>
        public static T DeserializeObjectAsType<T>(this byte[] data, bool compressed = false, Guid? kv = null, Guid? iv = null)
        {
            if (data == null || data.Length == 0)
            {
                return default;
            }
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = CreateReader(data, compressed, kv, iv))
            {
                return serializer.CanDeserialize(reader) ? (T)serializer.Deserialize(reader) : default;
            }
        }

        private static XmlReader CreateReader(byte[] data, bool compressed, Guid? kv, Guid? iv)
        {
            if (kv.HasValue && iv.HasValue)
            {
                data = SmartCrypt.Decrypt(data, kv.Value.ToByteArray(), iv.Value.ToByteArray());
            }
            if (compressed)
            {
                data = Decompress(data);
            }
            return XmlReader.Create(new MemoryStream(data));
        }

        private static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
                {
                    gzip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        private static byte[] Decompress(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
