using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Wraps a Guid with a separate IsNull flag so that an empty XML element and the all-zero Guid
    /// stay distinguishable on the wire.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{guid.ToString()} ({IsNull})")]
    public class AcmpGuid : IXmlSerializable
    {
        private Guid guid;

        public bool IsNull { get; private set; }


        /// <summary>
        /// Constructor for Deserialization
        /// </summary>
        public AcmpGuid()
        {
            // IsNull stays false here; only ReadXml or the Guid? constructor set it.
            guid = new Guid();

            // IsNull flag is set to false by default
            // On Deserialization the IsNull flag will be set to true 
            // if the guid was empty
        }

        /// <summary>
        /// Constructor for none nullable Guid
        /// </summary>
        public AcmpGuid(Guid guid)
        {
            this.guid = guid;
        }

        /// <summary>
        /// Constructor for nullable Guid
        /// </summary>
        public AcmpGuid(Guid? guid)
        {
            if (guid == null)
            {
                this.guid = new Guid();
                IsNull = true;
                return;
            }

            this.guid = guid.Value;
        }


        public XmlSchema GetSchema()
        {
            // do not use this XmlSerializer constructor in a production application.
            // http://msdn.microsoft.com/de-de/library/system.xml.serialization.ixmlserializable.aspx
            // see remarks for sample implementation
            return null;
        }


        /// <summary>
        /// implicit conversion operator from AcmpGuid to Guid
        /// </summary>
        public static implicit operator Guid(AcmpGuid right)
        {
            // A missing mandatory field arrives as a null reference, not as IsNull, so this throws
            // instead of returning an empty Guid.
            if (right == null)
            {
                throw new InvalidOperationException("ACMP missed to send a mandatory guid field, therefore the object could not be converted.");
            }
            return right.guid;
        }


        /// <summary>
        /// implicit conversion operator from AcmpGuid to Guid?
        /// </summary>
        public static implicit operator Guid?(AcmpGuid right)
        {
            // Both a null reference and an IsNull value map to null, so either form of absent
            // stays absent.
            if (right == null || right.IsNull)
            {
                return null;
            }
            return right.guid;
        }


        /// <summary>
        /// implicit conversion operator from Guid? to AcmpGuid
        /// </summary>
        public static implicit operator AcmpGuid(Guid? right)
        {
            return new AcmpGuid(right);
        }


        /// <summary>
        /// implicit conversion operator from Guid to AcmpGuid
        /// </summary>
        public static implicit operator AcmpGuid(Guid right)
        {
            return new AcmpGuid(right);
        }


        /// <summary>
        /// IXmlSerializable Xml-Deserialization
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            var elementContentAsString = reader.ReadElementContentAsString();
            // Whitespace-only content counts as null as well; any other text that is not a valid
            // Guid makes Guid.Parse throw.
            if (string.IsNullOrWhiteSpace(elementContentAsString))
            {
                guid = new Guid();
                IsNull = true;
                return;
            }
            guid = Guid.Parse(elementContentAsString);
        }


        /// <summary>
        /// IXmlSerializable Xml-Serialization
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // A null value is written as empty content, which ReadXml reads back as IsNull.
            var stringValue = (IsNull) ? string.Empty : ToString(guid);
            writer.WriteValue(stringValue);
        }


        /// <summary>
        /// Converts a gui to a curly bracket guid. ToString is maybe override,
        /// but we want to be shure to get the number format.
        /// </summary>
        public static string ToString(System.Guid guid)
        {
            // Format "B" gives the braced form, e.g. {0A1B...}; ToUpper keeps hex letters
            // uppercase.
            return guid.ToString("B").ToUpper();
        }

        public static AcmpGuid HashToAcmpGuid(params string[] values)
        {
            using (var md5Hash = MD5.Create())
            {
                // Values are joined with "|", so ("a|b") and ("a","b") give the same hash.
                var input = string.Join("|", values);
                var source = Encoding.UTF8.GetBytes(input);
                var hash = md5Hash.ComputeHash(source);
                // new Guid(byte[]) reorders the first eight bytes, so the text does not equal the
                // hash in hex order.
                return new AcmpGuid(new Guid(hash.Take(16).ToArray()));
            }
        }

        /// <summary>
        /// Ignores IsNull, so a null value prints as the all-zero Guid in braces.
        /// </summary>
        public override string ToString()
        {
            return ToString(guid);
        }

        /// <summary>
        /// Gibt die Guid Komponente zurück. IsNull bleibt dabei unberücksichtigt.
        /// </summary>
        public Guid GetGuid() { return guid; }
    }
}
