/*
 * Contract for master data carrying member contacts and linked contact persons, both as lists.
 */
using System.Collections.Generic;

namespace Garmedor.Acmp.Data.Interfaces
{
    public interface IMasterDataWithContactLink
    {
        List<ContactInfo> Members { get; set; }
        List<MasterDataContactLink> ContactPersons { get; set; }
    }
}
