using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Icql;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// PublicApi Container für CompanyInfo
    /// </summary>
    public class TCompanyInfo_V1
    {
        /* Operatoren */
        public static implicit operator CompanyInfo(TCompanyInfo_V1 right)
        {
            // CompanyKinds is enumerated without a null check, so a missing list throws. Each
            // entry goes through CompanyKindConversion, and the result is an array in the same
            // order as the input.
            CompanyInfo result = new CompanyInfo()
            {
                Id = right.Id,
                Name = right.Name,
                Description = right.Description,
                CompanyKinds = right.CompanyKinds.Select(x=> CompanyKindConversion.ToCompanyKind(x)).ToArray(),
            };
            // Only this direction is defined; there is no conversion from CompanyInfo back to this
            // container.
            return result;
        }

        /* Attribute */
        /// <summary>
        /// Name der Firma
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Id der Firma
        /// </summary>
        public AcmpGuid Id { get; set; }

        /// <summary>
        /// Beschreibung der Firma
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Firmentypen der Firma
        /// </summary>
        [XmlArrayItem("option")]
        public List<TCompanyKind_V1> CompanyKinds { get; set; }
    }
}
