/*
 * Full cost center record that adds a description, a parent name, members and contact persons to
 * the summary; both lists start empty.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;
    using System.Collections.Generic;

    public class CostCenter : CostCenterInfo, IMasterDataWithContactLink
    {
        public string Description { get; set; }
        public string ParentName { get; set; }
        public List<ContactInfo> Members { get; set; } = new List<ContactInfo>();
        public List<MasterDataContactLink> ContactPersons { get; set; } = new List<MasterDataContactLink>();
    }
}
