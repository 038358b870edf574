using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Sis.Sics.Interfaces.ServicePorts
{
    /// <summary>
    /// A handshake header: field names and values in the order they were added. Its text is one
    /// "Key=Value" line per field, or in the legacy form the values alone, joined by '|'
    /// (ServicePortHelper.GetHeader reads both).
    /// </summary>
    public class Header : Dictionary<string, string>, IHeader
    {
        public string ToString(bool legacy)
        {
            return legacy ? ToPipedString() : string.Join("\n", this.Select(p => p.Key + "=" + ServicePortHelper.EscapeLine(p.Value)));
        }

        public override string ToString() => ToString(false);

        public string ToPipedString() => string.Join("|", Values.Select(ServicePortHelper.EscapeString));
    }
}
