/*
 * Returns the element three parents up; for a message body inside action, sequence and ICQL
 * elements, that is the ICQL root.
 */
using System.Xml.Linq;

namespace Garmedor.Sis.Sics.Icql.ParameterConverters
{
    internal class XElementToXElementParameterConverter : ParameterConverter<XElement, XElement>
    {
        protected override XElement ConvertToOut(XElement value, System.Type targetType)
        {
            return value.Parent.Parent.Parent;
        }
    }
}
