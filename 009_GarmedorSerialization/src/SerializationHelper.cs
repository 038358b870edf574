using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;


namespace Garmedor.Serialization
{
    public static class SerializationHelper
    {
        private const string IndentChars = "    ";

        internal static readonly XmlSerializerNamespaces XmlSerializerNamespaces;
        private static readonly XmlWriterSettings XmlSerializeToStringXmlWriterSettings;
        private static readonly XmlWriterSettings XmlSerializeToStringIndentXmlWriterSettings;
        private static readonly XmlWriterSettings BeautifyXmlWriterSettings;

        private static readonly ConcurrentDictionary<string, XmlSerializer> SerializerCache =
            new ConcurrentDictionary<string, XmlSerializer>();

        /// <summary>
        /// One buffer per thread, reused by the string methods; each call clears it first and reads
        /// it before returning.
        /// </summary>
        private static readonly ThreadLocal<StringBuilder> Buffer =
            new ThreadLocal<StringBuilder>(() => new StringBuilder(1024));

        static SerializationHelper()
        {
            // wird benötigt, um die Ausgabe lesbarer zu gestalten:
            XmlSerializerNamespaces = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from writing the
            // default xsi and xsd declarations.
            XmlSerializerNamespaces.Add(string.Empty, string.Empty);

            // XML header wird nicht benötigt
            XmlSerializeToStringXmlWriterSettings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
            };

            XmlSerializeToStringIndentXmlWriterSettings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
                Indent = true,
                IndentChars = IndentChars
            };

            // Newlines inside text are replaced with the platform newline.
            BeautifyXmlWriterSettings = new XmlWriterSettings()
            {
                Indent = true,
                IndentChars = IndentChars,
                NewLineChars = Environment.NewLine,
                NewLineHandling = NewLineHandling.Replace,
                OmitXmlDeclaration = true
            };
        }

        /// <summary>
        /// Serializes the object to a string like XmlSerializeToString()
        /// but creates an empty string if the object is <see langword="null"/>.
        /// </summary>        
        public static string NullSafeXmlSerializeToString(this object objectInstance)
        {
            // Uses default settings: no indentation and no extra types.
            return objectInstance == null
                ? string.Empty
                : objectInstance.XmlSerializeToString();
        }

        /// <summary>
        /// Serialized an object to a <see cref="XDocument"/>.
        /// </summary>
        /// <param name="objectInstance"></param>
        public static XDocument SerializeToXDocument(this object objectInstance, bool indent = false)
        {
            var doc = new XDocument();

            // A null object throws here through GetType().
            var serializer = new XmlSerializer(objectInstance.GetType(), string.Empty);

            using (XmlWriter writer = doc.CreateWriter())
            {
                serializer.Serialize(writer, objectInstance, XmlSerializerNamespaces);
                writer.Flush();
            }

            return doc;
        }

        public static string XmlSerializeToString(this object objectInstance, bool indent = false, params Type[] extraTypes)
        {
            var serializer = extraTypes.Length == 0 ?
                new XmlSerializer(objectInstance.GetType(), string.Empty) :
                SerializerCache.GetOrAdd("S|" + objectInstance.GetType().AssemblyQualifiedName + "|" + string.Join("|", extraTypes.Select(t => t.AssemblyQualifiedName)),
                    k => new XmlSerializer(objectInstance.GetType(), null, extraTypes, null, string.Empty));

            // The returned string is a copy, so it stays correct after the buffer is cleared by a
            // later call on the same thread.
            var buffer = Buffer.Value;
            buffer.Clear();

            var settings = indent ?
                XmlSerializeToStringIndentXmlWriterSettings :
                XmlSerializeToStringXmlWriterSettings;

            using (XmlWriter writer = XmlWriter.Create(buffer, settings))
            {
                serializer.Serialize(writer, objectInstance, XmlSerializerNamespaces);
            }

            return buffer.ToString();
        }

        public static void XmlSerializeToStream(this object objectInstance, Stream target, bool indent = false)
        {
            var serializer = new XmlSerializer(objectInstance.GetType(), string.Empty);
            var xmlWriterSettings = indent ? XmlSerializeToStringIndentXmlWriterSettings : XmlSerializeToStringXmlWriterSettings;

            // Disposing the writer flushes it but does not close the target stream.
            using (XmlWriter writer = XmlWriter.Create(target, xmlWriterSettings))
            {
                serializer.Serialize(writer, objectInstance, XmlSerializerNamespaces);
            }
        }

        /// <summary>
        /// Serializes the object but also serializes any <see cref="XmlCommentAttribute"/>s applied to the
        /// objects property fields.
        /// </summary>        
        public static string XmlSerializeWithCommentsToString(this object objectInstance)
        {
            var commentWrapper = new XmlSerializeWithCommentsWrapper()
            {
                ObjectToSerialize = objectInstance
            };

            // The root element takes the name of the wrapped object's type, while the wrapper
            // writes the content; always indented.
            var serializer = SerializerCache.GetOrAdd("C|" + objectInstance.GetType().AssemblyQualifiedName,
                k => new XmlSerializer(commentWrapper.GetType(), new XmlRootAttribute(objectInstance.GetType().Name)
            {
                Namespace = string.Empty
            }));

            var buffer = Buffer.Value;
            buffer.Clear();

            var settings = XmlSerializeToStringIndentXmlWriterSettings;

            using (XmlWriter writer = XmlWriter.Create(buffer, settings))
            {
                serializer.Serialize(writer, commentWrapper, XmlSerializerNamespaces);
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Deserializes the object.
        /// </summary>        
        public static T XmlDeserializeFromString<T>(this string objectData) where T : new()
        {
            return (T)XmlDeserializeFromString(objectData, typeof(T));
        }

        /// <summary>
        /// Deserializes the object. If there are different types that implement
        /// T, you can specify a list of <paramref name="extraTypes"/>.
        /// </summary>        
        public static T XmlDeserializeFromString<T>(this string objectData, params Type[] extraTypes) where T : new()
        {
            return (T)XmlDeserializeFromString(objectData, typeof(T), extraTypes);
        }

        /// <summary>
        /// Deserializes the object of type <paramref name="type"/>.
        /// If there are different types that implement <paramref name="type"/>, you can specify a list of <paramref name="extraTypes"/>.
        /// </summary>        
        public static object XmlDeserializeFromString(string objectData, Type type, params Type[] extraTypes)
        {
            // Default namespace here, not string.Empty, unlike the serialize methods.
            var serializer = extraTypes.Length == 0 ?
                new XmlSerializer(type) :
                SerializerCache.GetOrAdd("D|" + type.AssemblyQualifiedName + "|" + string.Join("|", extraTypes.Select(t => t.AssemblyQualifiedName)),
                    k => new XmlSerializer(type, extraTypes));

            using (TextReader reader = new StringReader(objectData))
            {
                return serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Checks if the string is <see langword="null"/> or empty.
        /// If so, returns null, otherwise returns the deserialized object.
        /// </summary>
        public static T NullSafeXmlDeserializeFromString<T>(this string objectData) where T : new()
        {
            var retVal = NullSafeXmlDeserializeFromString(objectData, typeof(T));

            // A null result becomes default(T), so value types give their zero value.
            return retVal != null ? (T)retVal : default(T);
        }

        /// <summary>
        /// Checks if the string is <see langword="null"/> or empty.
        /// If so, returns null, otherwise returns the deserialized object.
        /// </summary>
        public static object NullSafeXmlDeserializeFromString(string objectData, Type type)
        {
            return string.IsNullOrEmpty(objectData)
                ? null
                : XmlDeserializeFromString(objectData, type);
        }

        /// <summary>
        /// Deserializes a <see cref="XElement"/> to an object of type T.
        /// Returns <see langword="null"/> if the object can't be deserialized.
        /// </summary>        
        public static T XmlDeserializeFromXElement<T>(this XElement element)
            where T : class, new()
        {
            // A type mismatch gives null, but parse errors still throw.
            return element.XmlDeserializeFromXElement(typeof(T)) as T;
        }

        /// <summary>
        /// Deserializes a <see cref="XElement"/> to an object of type <paramref name="type"/>.
        /// </summary>        
        public static object XmlDeserializeFromXElement(this XElement element, Type type)
        {
            var xmlSerializer = new XmlSerializer(type);

            using (var reader = element.CreateReader())
            {
                return xmlSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Deserializes a stream to an object of type T.
        /// </summary>        
        public static T XmlDeserializeFromStream<T>(this Stream stream)
            where T : class, new()
        {
            return XmlDeserializeFromStream(stream, typeof(T)) as T;
        }

        /// <summary>
        /// Deserializes a stream to an object of type <paramref name="type"/>.
        /// </summary>        
        public static object XmlDeserializeFromStream(Stream stream, Type type)
        {
            var xmlSerializer = new XmlSerializer(type);
            return xmlSerializer.Deserialize(stream);
        }

        /// <summary>
        /// Removes unnecessary whitespaces and prepares a string from a ugly serialized
        /// XML string for output.
        /// </summary>
        /// <param name="xml"></param>        
        public static string BeautifyXml(this string xml)
        {
            if (xml == null) return null;

            try
            {
                var doc = new XmlDocument();
                // Turns off external resolution, so DTDs and external entities are not fetched
                // while the document loads.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                // Twice the input length is only a starting capacity, since indentation makes the
                // output longer than the input.
                return Beautify(doc, xml.Length * 2);
            }
            catch (Exception) { return xml; }
        }

        /// <summary>
        /// Removes unnecessary whitespaces and prepares a string from a ugly serialized
        /// <see cref="XmlDocument"/> string for output.
        /// </summary>        
        /// <param name="initialBufferSize">The buffer size to initialize the inner StringBuilder with.</param>
        public static string Beautify(XmlDocument doc, int initialBufferSize = 256)
        {
            var sb = new StringBuilder(initialBufferSize);

            using (var writer = XmlWriter.Create(sb, BeautifyXmlWriterSettings))
            {
                doc.Save(writer);
            }

            return sb.ToString();
        }
    }

    #region XmlCommentAttribute

    /// <summary>
    /// When serializing making use of <see cref="SerializationHelper.XmlSerializeWithCommentsToString"/>,
    /// the text is written as an XML comment before the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class XmlCommentAttribute : Attribute
    {
        public string Text { get; }

        public XmlCommentAttribute(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// A wrapper that can be used to serialize with comments added
    /// using <see cref="XmlCommentAttribute"/>.
    /// </summary>
    public sealed class XmlSerializeWithCommentsWrapper : IXmlSerializable
    {
        internal object ObjectToSerialize { get; set; }

        private static readonly ConcurrentDictionary<string, XmlSerializer> PropertySerializerCache =
            new ConcurrentDictionary<string, XmlSerializer>();

        public XmlSerializeWithCommentsWrapper()
        { }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Does nothing, so the comment format is write-only.
        /// </summary>
        public void ReadXml(XmlReader reader)
        { }

        public void WriteXml(XmlWriter writer)
        {
            // Public instance properties in reflection order. Fields and XmlElement renames are
            // ignored.
            PropertyInfo[] propertyInfos = ObjectToSerialize.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var propertyInfo in propertyInfos)
            {
                // ignore properties with the XmlIgnore flag
                if (propertyInfo.GetCustomAttribute<XmlIgnoreAttribute>() != null)
                    continue;

                // XmlCommentAttribute can be applied multiple times
                foreach (var comment in propertyInfo.GetCustomAttributes(typeof(XmlCommentAttribute)).Cast<XmlCommentAttribute>())
                {
                    // Comments are written even when the property value turns out to be null and
                    // its element is skipped.
                    writer.WriteComment(comment.Text);
                }

                object propertyValue = propertyInfo.GetValue(ObjectToSerialize, null);

                if (propertyValue == null)
                    continue;

                // write simple types like int, bool, but also string as simple elements
                if (propertyValue is bool)
                {
                    bool val = (bool)propertyValue;
                    // Written in lower case to match XmlSerializer, whereas bool.ToString() gives
                    // "True".
                    writer.WriteElementString(propertyInfo.Name, val ? "true" : "false");
                }
                else if (propertyValue is string)
                {
                    string val = (string)propertyValue;
                    writer.WriteElementString(propertyInfo.Name, val);
                }
                else if (propertyInfo.PropertyType.IsValueType)
                {
                    // Other value types are written with invariant formatting, DateTime and double
                    // in the XML schema format.
                    writer.WriteElementString(propertyInfo.Name, propertyValue is DateTime
                        ? XmlConvert.ToString((DateTime)propertyValue, XmlDateTimeSerializationMode.RoundtripKind)
                        : propertyValue is double
                            ? XmlConvert.ToString((double)propertyValue)
                            : Convert.ToString(propertyValue, CultureInfo.InvariantCulture));
                }
                else
                {
                    // value type is a complex type, so serialize it
                    var rootAttribute = new XmlRootAttribute(propertyInfo.Name);

                    // The serializer is built from the declared property type, so a derived
                    // runtime value may fail unless that type is known.
                    var complexSerializer = PropertySerializerCache.GetOrAdd(propertyInfo.PropertyType.AssemblyQualifiedName + "|" + propertyInfo.Name,
                        k => new XmlSerializer(propertyInfo.PropertyType, new XmlAttributeOverrides(), new Type[0], rootAttribute, string.Empty));

                    complexSerializer.Serialize(writer, propertyValue, SerializationHelper.XmlSerializerNamespaces);
                }
            }
        }
    }

    #endregion
}
