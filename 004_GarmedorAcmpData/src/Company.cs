/*
 * Full company record that adds an address, a customer id and four contact lists. Each list starts
 * empty, so callers can add to it without a null check. Address has no initializer and starts
 * null.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;
    using System.Collections.Generic;

    public class Company : CompanyInfo, IMasterDataWithContactLink
    {
        public Address Address { get; set; }
        public string CustomerId { get; set; }
        public List<ContactInfo> ContactLinkCollection { get; set; } = new List<ContactInfo>();
        public List<ContactInfo> MemberLinkCollection { get; set; } = new List<ContactInfo>();
        public List<MasterDataContactLink> ContactPersons { get; set; } = new List<MasterDataContactLink>();
        public List<ContactInfo> Members { get; set; } = new List<ContactInfo>();
    }
}
