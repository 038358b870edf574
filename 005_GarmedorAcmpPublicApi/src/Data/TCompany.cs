/*
 * Converts company records between the public API shapes and the internal Company in both
 * directions through implicit operators, so a plain cast or assignment does the mapping. Both
 * versions flatten Company.Address into Street, City, PostalCode and Country, and map each company
 * kind through CompanyKindConversion. Each link list is copied element by element only when the
 * source list is not null. TCompany_V1 pairs with Company's ContactLinkCollection and
 * MemberLinkCollection, while TCompany_V2 pairs with ContactPersons and Members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Version 1 company record. Both its contact and member links are plain TContactInfo_V1
    /// entries, so each link converts through the TContactInfo_V1 operators, and a null entry
    /// inside a list stays null.
    /// </summary>
    public class TCompany_V1 : TCompanyInfo_V1
    {
        /// <summary>
        /// A request that omits either link list yields a company without those links, as the V2
        /// record does.
        /// </summary>
        public static implicit operator Company(TCompany_V1 right) => new Company
        {
            Address = new Address {Street = right.Street, City = right.City, PostalCode = right.PostalCode, Country = right.Country},
            CustomerId = right.CustomerId,
            Description = right.Description,
            Name = right.Name,
            CompanyKinds =
                right.CompanyKinds.Select(x => CompanyKindConversion.ToCompanyKind(x)).ToArray(),
            Id = right.Id,
            ContactLinkCollection = right.ContactLinkCollection?.Select(x => (ContactInfo) x).ToList(),
            MemberLinkCollection = right.MemberLinkCollection?.Select(x => (ContactInfo) x).ToList()
        };

        /// <summary>
        /// ContactLinkCollection and MemberLinkCollection are copied from the source company, and
        /// stay null only when the source has no such list.
        /// </summary>
        public static implicit operator TCompany_V1(Company right) => new TCompany_V1
        {
            Id = right.Id,
            CustomerId = right.CustomerId,
            CompanyKinds = right.CompanyKinds.Select(x => CompanyKindConversion.ToTCompanyKind_V1(x)).ToList(),
            Country = right.Address.Country,
            Description = right.Description,
            City = right.Address.City,
            Name = right.Name,
            PostalCode = right.Address.PostalCode,
            Street = right.Address.Street,
            IsManufacturer = right.CompanyKinds.Contains(CompanyKind.Manufacturer),
            IsServicePartner = right.CompanyKinds.Contains(CompanyKind.ServicePartner),
            IsVendor = right.CompanyKinds.Contains(CompanyKind.Vendor),
            ContactLinkCollection = right.ContactLinkCollection?.Select(x => (TContactInfo_V1) x).ToList(),
            MemberLinkCollection = right.MemberLinkCollection?.Select(x => (TContactInfo_V1) x).ToList()
        };

        public string PostalCode { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CustomerId { get; set; }
        /// <summary>
        /// The outbound conversion derives these three flags from CompanyKinds. For example, kinds
        /// Manufacturer and Vendor give IsManufacturer and IsVendor true and IsServicePartner
        /// false. The inbound conversion ignores the flags and rebuilds the kinds from CompanyKinds
        /// alone.
        /// </summary>
        public bool IsManufacturer { get; set; }
        public bool IsServicePartner { get; set; }
        public bool IsVendor { get; set; }
        public List<TContactInfo_V1> ContactLinkCollection { get; set; }
        public List<TContactInfo_V1> MemberLinkCollection { get; set; }
    }


    /// <summary>
    /// Version 2 company record. Its contact links hold TMasterDataContactLink_V1 entries instead
    /// of TContactInfo_V1, and both lists map to Company's ContactPersons and Members rather than
    /// to the link collections used by version 1.
    /// </summary>
    public class TCompany_V2 : TCompanyInfo_V1
    {
        /// <summary>
        /// Inbound conversion. Company.Address is always created, even when all four address fields
        /// are null. CompanyKinds must be non-null because Select is called on it directly.
        /// </summary>
        public static implicit operator Company(TCompany_V2 right) => new Company
        {
            Address = new Address {Street = right.Street, City = right.City, PostalCode = right.PostalCode, Country = right.Country},
            CustomerId = right.CustomerId,
            Description = right.Description,
            Name = right.Name,
            CompanyKinds =
                right.CompanyKinds.Select(x => CompanyKindConversion.ToCompanyKind(x)).ToArray(),
            Id = right.Id,
            ContactPersons = right.ContactLinkCollection?.Select(x => (MasterDataContactLink) x).ToList(),
            Members = right.MemberLinkCollection?.Select(x => (ContactInfo) x).ToList()
        };

        /// <summary>
        /// Outbound conversion. Company.Address and CompanyKinds must be set, since both are
        /// dereferenced without a null check. A null ContactPersons or Members list leaves the
        /// matching collection null.
        /// </summary>
        public static implicit operator TCompany_V2(Company right) => new TCompany_V2
        {
            Id = right.Id,
            CustomerId = right.CustomerId,
            CompanyKinds = right.CompanyKinds.Select(x => CompanyKindConversion.ToTCompanyKind_V1(x)).ToList(),
            Country = right.Address.Country,
            Description = right.Description,
            City = right.Address.City,
            Name = right.Name,
            PostalCode = right.Address.PostalCode,
            Street = right.Address.Street,
            IsManufacturer = right.CompanyKinds.Contains(CompanyKind.Manufacturer),
            IsServicePartner = right.CompanyKinds.Contains(CompanyKind.ServicePartner),
            IsVendor = right.CompanyKinds.Contains(CompanyKind.Vendor),
            ContactLinkCollection = right.ContactPersons?.Select(x => (TMasterDataContactLink_V1) x).ToList(),
            MemberLinkCollection = right.Members?.Select(x => (TContactInfo_V1) x).ToList()
        };

        public string PostalCode { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CustomerId { get; set; }
        public bool IsManufacturer { get; set; }
        public bool IsServicePartner { get; set; }
        public bool IsVendor { get; set; }
        public List<TMasterDataContactLink_V1> ContactLinkCollection { get; set; }
        public List<TContactInfo_V1> MemberLinkCollection { get; set; }
    }
}
