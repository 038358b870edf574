/*
 * Localized ticket category with an optional parent.
 */
using System.Xml.Serialization;
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public class TicketCategory : AcmpData, ILocalizedObjectWithParent
    {
        public string Caption_en { get; set; }
        public string Caption_de { get; set; }

        /// <summary>
        /// XmlSerializer cannot handle interface-typed members, so the parent link is skipped and
        /// is null after deserializing.
        /// </summary>
        [XmlIgnore]
        public ILocalizedObjectWithParent Parent { get; set; }
    }
}
