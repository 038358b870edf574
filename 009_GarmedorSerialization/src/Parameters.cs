/*
 * Stores string-keyed values in a dictionary that XmlSerializer can write and read, using each key
 * as an element name with a TValue serializer inside it. WriteXml emits the key elements under
 * whatever element the caller opened, and ReadXml consumes that element back, so the two must stay
 * in step. TryParse wraps ReadXml for raw strings. Clone copies the entries and deep-copies values
 * only when TValue implements ICloneable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garmedor.Serialization
{
    [Serializable]
    [XmlRoot("Parameters")]
    public class Parameters<TValue> : Dictionary<string, TValue>, IXmlSerializable, ICloneable
    {
        public Parameters()
        { }

        public Parameters(Parameters<TValue> source)
        {
            foreach (var kvp in source)
            {
                Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Parses parameters from an XML string.
        /// </summary>
        /// <typeparam name="T">Type of the parameter values.</typeparam>
        /// <param name="xml"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static bool TryParse<T>(string xml, out Parameters<T> parameters)
        {
            // Set before the try so that on failure the out value is an empty dictionary, not
            // null; a null xml fails inside StringReader and returns false.
            parameters = new Parameters<T>();

            try
            {
                var par = new Parameters<T>();

                using (var sr = new StringReader(xml))
                using (var reader = XmlReader.Create(sr))
                {
                    // Skips the declaration and whitespace so that ReadXml starts on the root
                    // element, whose name is not checked.
                    reader.MoveToContent();
                    par.ReadXml(reader);
                    parameters = par;

                    return true;
                }
            }
            catch (InvalidOperationException) { }
            catch (XmlException) { }
            catch (ArgumentNullException) { }

            return false;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var valueSer =
                new XmlSerializer(typeof(TValue));

            var isEmpty = reader.IsEmptyElement;

            reader.Read();

            if (isEmpty) return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement();
                var value = (TValue)valueSer.Deserialize(reader);
                // After the value is deserialized, the reader sits on the key element's end tag,
                // so Name there yields the key; e.g. <Speed><int>5</int></Speed> gives key Speed
                // with value 5.
                var key = reader.Name;
                reader.ReadEndElement();

                // A repeated key makes Add throw ArgumentException, which TryParse does not catch.
                Add(key, value);

                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var valueSer = new XmlSerializer(typeof(TValue));

            foreach (var key in Keys)
            {
                // Keys become element names, so each key must be a valid XML name for the writer
                // to accept it.
                writer.WriteStartElement(key);
                var value = this[key];
                valueSer.Serialize(writer, value);
                writer.WriteEndElement();
            }
        }

        public object Clone()
        {
            var retVal = (Parameters<TValue>)Activator.CreateInstance(GetType());

            if (typeof(ICloneable).IsAssignableFrom(typeof(TValue)))
            {
                foreach (var kvp in this)
                {
                    retVal[kvp.Key] = (TValue)((ICloneable)kvp.Value).Clone();
                }
            }
            else
            {
                foreach (var kvp in this)
                {
                    retVal[kvp.Key] = kvp.Value;
                }
            }

            return retVal;
        }
    }
}
