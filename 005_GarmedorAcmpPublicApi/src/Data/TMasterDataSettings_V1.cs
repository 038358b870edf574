using Garmedor.Acmp.PublicApi.Constraints;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Holds the editable master data settings.
	/// </summary>
	public class TMasterDataSettings_V1
	{
        /// <summary>
        /// The order of the custom contact fields.
        /// Nur vor den ContactCustomFields verwenden, da diese Methode nur die relative Sortierung der schon vorhandenen CustomFields ändert.
        /// If the list is empty, all fields will keep their current order.
        /// The GUIDs in the list must match GUIDs of fields on the server.
        /// Not matching GUIDs will remain untouched.
        /// </summary>
        [XmlArrayItem("string")]
		public List<AcmpGuid> ContactCustomFieldIdsOrdered { get; set; }

		/// <summary>
		/// Alle Vertragstypen.
		/// Es können nur neue hinzugefügt werden, es sind keine Updates oder Löschungen möglich.
		/// </summary>
		public List<TContractType_V1> ContractTypes { get; set; }

		/// <summary>
		/// Alle Dokumenttypen.
		/// Es können nur neue hinzugefügt werden, es sind keine Updates oder Löschungen möglich.
		/// </summary>
		public List<TDocumentType_V1> DocumentTypes { get; set; }

        /// <summary>
        /// In Megabyte.
        /// </summary>
        public int? MaxDocumentSize { get; set; }
    }
}
