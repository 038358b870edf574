/*
 * Converts an XML element into an IcqlMessage by deserializing it as the exact target type
 * requested. CanConvertToOut refuses abstract types and types without a parameterless constructor
 * before any conversion is tried. Any deserialization failure surfaces as IcqlParseException, with
 * the original exception kept as its inner exception.
 */
using System;
using System.Xml.Linq;
using Garmedor.Serialization;

namespace Garmedor.Sis.Sics.Icql.ParameterConverters
{
    internal class XElementToIcqlMessageParameterConverter : ParameterConverter<XElement, IcqlMessage>
    {
        protected override bool CanConvertToOut(Type outType)
        {
            // must have a default constructor (empty constructor)
            return !outType.IsAbstract && outType.GetConstructor(Type.EmptyTypes) != null;
        }

        protected override IcqlMessage ConvertToOut(System.Xml.Linq.XElement value, Type targetType)
        {
            try
            {
                return (IcqlMessage)SerializationHelper.XmlDeserializeFromXElement(value, targetType);
            }
            catch (Exception e)
            {
                throw new IcqlParseException("Cannot deserialize message.", e);
            }
        }
    }
}
