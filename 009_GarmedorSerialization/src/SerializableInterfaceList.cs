/*
 * Keeps a list of interface-typed items XML-round-trippable by wrapping each item in an element
 * named after T, with an attribute recording the item's concrete type. WriteXml stores that type
 * as its full name plus the assembly's simple name. ReadXml resolves the name back through
 * ResolveItemType and builds a serializer for the inner element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garmedor.Serialization
{
    /// <summary>
    /// Serializes implementd objects of an interface correctly into XML.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SerializableInterfaceList<T> : List<T>, IXmlSerializable
    {
        private const string AttributeName = "AssemblyQualifiedName";

        public SerializableInterfaceList()
            : base()
        {
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var isEmpty = reader.IsEmptyElement;

            // Are there any elements to read?
            if (isEmpty)
            {
                reader.ReadStartElement();
                return;
            }

            reader.ReadStartElement();

            // Reading stops at the first child not named after T and then expects the list's end
            // tag.
            while (reader.IsStartElement(typeof(T).Name))
            {
                var objSerializer = new XmlSerializer(ResolveItemType(reader.GetAttribute(AttributeName)));

                reader.ReadStartElement();

                Add((T)objSerializer.Deserialize(reader));

                reader.ReadEndElement();
            }

            reader.ReadEndElement();
        }

        private static Type ResolveItemType(string typeName)
        {
            // An unresolvable name yields null, which the XmlSerializer constructor then rejects;
            // a resolved type that does not implement T is refused here before anything is
            // deserialized.
            var type = Type.GetType(typeName);

            if (type != null && !typeof(T).IsAssignableFrom(type))
                throw new InvalidOperationException($"Type '{typeName}' is not assignable to '{typeof(T).FullName}'.");

            return type;
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (T item in this)
            {
                writer.WriteStartElement(typeof(T).Name);
                writer.WriteAttributeString(AttributeName, item.GetType().GetSerializableTypeName());

                XmlSerializer objSerializer =
                    new XmlSerializer(item.GetType());

                objSerializer.Serialize(writer, item);
                writer.WriteEndElement();
            }
        }
    }
}
