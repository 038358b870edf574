/*
 * Full location record. Unlike Company, Address starts as a new Address, so its IsEmpty stays true
 * until a part is set. The member and contact person lists start empty.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;
    using System.Collections.Generic;

    public class Location : LocationInfo, IMasterDataWithContactLink
    {
        public string Description { get; set; }
        public Address Address { get; set; } = new Address();
        public string ParentName { get; set; }
        public List<ContactInfo> Members { get; set; } = new List<ContactInfo>();
        public List<MasterDataContactLink> ContactPersons { get; set; } = new List<MasterDataContactLink>();
    }
}
