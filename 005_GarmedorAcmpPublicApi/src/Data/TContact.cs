/*
 * Maps contact records of three API versions onto the internal Contact. TContact_V1 converts only
 * inward and renames fields: FirstName to Name, LastName to FamilyName, EMail to Email, ZipCode to
 * PostalCode, and its Address string to Street. TContact_V2 and TContact_V3 build on
 * TContactInfo_V1 and convert both ways. Inward they read location, department, cost center and
 * company from nested info objects, and outward they write the flat id and name properties
 * instead. TContact_V3 adds custom single-field values on top of the version 2 mapping.
 */
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Version 1 contact with flat, renamed fields. It does not derive from TContactInfo_V1 and has
    /// no conversion from Contact, so a Contact cannot be cast into this shape.
    /// </summary>
    public class TContact_V1
    {
        /// <summary>
        /// Only names are carried for department, cost center, company and location, so the
        /// Contact's matching ids keep their default values. An Address object is always created,
        /// even when all its parts are null.
        /// </summary>
        public static implicit operator Contact(TContact_V1 right)
        {
            return new Contact
            {
                Name = right.FirstName,
                Titles = right.Titles,
                FamilyName = right.LastName,
                Phone = right.Phone,
                Phone2 = right.Phone2,
                Phone3 = right.Phone3,
                Phone4 = right.Phone4,
                Fax = right.Fax,
                Email = right.EMail,
                Address = new Address { Street = right.Address, City = right.City, PostalCode = right.ZipCode, Country = right.Country },
                Position = right.Position,
                DepartmentName = right.DepartmentName,
                CostCenterName = right.CostCenterName,
                CompanyName = right.CompanyName,
                LocationName = right.LocationName
            };
        }

        public AcmpGuid ADObjectId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Titles { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Phone4 { get; set; }
        public string Fax { get; set; }
        public string EMail { get; set; }
        public string DepartmentName { get; set; }
        public string CostCenterName { get; set; }
        public string CompanyName { get; set; }
        public string LocationName { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Position { get; set; }
    }


    /// <summary>
    /// Version 2 contact. ID, Name, FamilyName, FullName, Email and the three nullable flags come
    /// from TContactInfo_V1, together with their ShouldSerialize rules.
    /// </summary>
    public class TContact_V2 : TContactInfo_V1
    {
        /// <summary>
        /// Inbound conversion. Location, Department, CostCenter and Company must be non-null, since
        /// each is dereferenced for its Id and Name. The flat LocationId, DepartmentId,
        /// CostCenterId, CompanyId and their name properties on this record are not read here.
        /// Nullable values fall back to defaults, so a missing AssetCount becomes 0 and missing
        /// flags become false.
        /// </summary>
        public static implicit operator Contact(TContact_V2 right)
        {
            return new Contact
            {
                Id = right.ID,
                Name = right.Name,
                Titles = right.Titles,
                FamilyName = right.FamilyName,
                Phone = right.Phone,
                Phone2 = right.Phone2,
                Phone3 = right.Phone3,
                Phone4 = right.Phone4,
                Fax = right.Fax,
                Email = right.Email,
                PreferredContactMethod = PreferredContactMethodConversion.ToPreferredContactMethod(right.PreferredContactMethod),
                Address = new Address { Street = right.Address, City = right.City, PostalCode = right.Zipcode, Country = right.Country },
                HasDeleteFlag = right.HasDeleteFlag ?? default,
                Position = right.Position,
                FullName = right.FullName,
                HasPhoneNumber = right.HasPhoneNumber ?? default,
                AssetCount = right.AssetCount ?? default,
                CustomId = right.ContactSpecificValue,
                LocationId = right.Location.Id,
                LocationName = right.Location.Name,
                DepartmentId = right.Department.Id,
                DepartmentName = right.Department.Name,
                CostCenterId = right.CostCenter.Id,
                CostCenterName = right.CostCenter.Name,
                CompanyId = right.Company.Id,
                CompanyName = right.Company.Name,
                IsUser = right.IsUser ?? default
            };
        }

        /// <summary>
        /// Outbound conversion. It fills the flat id and name properties but leaves the nested
        /// Location, Department, CostCenter and Company objects null, so they must be set before
        /// the result is cast back to Contact. A null Contact.Address yields null Address, City,
        /// Zipcode and Country.
        /// </summary>
        public static implicit operator TContact_V2(Contact right)
        {
            return new TContact_V2
            {
                ID = right.Id,
                Name = right.Name,
                Titles = right.Titles,
                FamilyName = right.FamilyName,
                Phone = right.Phone,
                Phone2 = right.Phone2,
                Phone3 = right.Phone3,
                Phone4 = right.Phone4,
                Fax = right.Fax,
                Email = right.Email,
                PreferredContactMethod = PreferredContactMethodConversion.FromPreferredContactMethod(right.PreferredContactMethod),
                Address = right.Address?.Street,
                City = right.Address?.City,
                Zipcode = right.Address?.PostalCode,
                Country = right.Address?.Country,
                HasDeleteFlag = right.HasDeleteFlag,
                Position = right.Position,
                FullName = right.FullName,
                HasPhoneNumber = right.HasPhoneNumber,
                AssetCount = right.AssetCount,
                ContactSpecificValue = right.CustomId,
                LocationId = right.LocationId,
                LocationName = right.LocationName,
                DepartmentId = right.DepartmentId,
                DepartmentName = right.DepartmentName,
                CostCenterId = right.CostCenterId,
                CostCenterName = right.CostCenterName,
                CompanyId = right.CompanyId,
                CompanyName = right.CompanyName,
                IsUser = right.IsUser
            };
        }

        public string Titles { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Phone4 { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// Nullable so the value can be left out of serialized output.
        /// ShouldSerializePreferredContactMethod below returns false while it has no value.
        /// </summary>
        public TPreferedContactMethode? PreferredContactMethod { get; set; }
        public AcmpGuid DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public AcmpGuid CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public AcmpGuid CompanyId { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// Only the outbound conversion fills this property. The inbound conversion takes the
        /// location id from Location instead, so setting LocationId alone does not reach the
        /// resulting Contact.
        /// </summary>
        public AcmpGuid LocationId { get; set; }
        public string LocationName { get; set; }
        public string Address { get; set; }
        public string Zipcode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Position { get; set; }
        public int? AssetCount { get; set; }
        /// <summary>
        /// Carries Contact.CustomId under the API name ContactSpecificValue in both directions.
        /// </summary>
        public string ContactSpecificValue { get; set; }
        public TCostCenterInfo_V1 CostCenter { get; set; }
        public TLocationInfo_V1 Location { get; set; }
        public TDepartmentInfo_V1 Department { get; set; }
        public TCompanyInfo_V1 Company { get; set; }

        /// <summary>
        /// Serializers that follow the ShouldSerialize naming pattern omit PreferredContactMethod
        /// and AssetCount when they are null. An absent value is therefore left out of the output
        /// rather than written as null.
        /// </summary>
        public bool ShouldSerializePreferredContactMethod() => PreferredContactMethod.HasValue;
        public bool ShouldSerializeAssetCount() => AssetCount.HasValue;
    }


    /// <summary>
    /// Version 3 contact. It adds SingleFieldValues to the version 2 mapping and converts them
    /// element by element to and from CustomFieldValue.
    /// </summary>
    public class TContact_V3 : TContactInfo_V1
    {
        /// <summary>
        /// Follows the same inbound rules as version 2. SingleFieldValues must also be non-null,
        /// and an empty list gives the Contact an empty list.
        /// </summary>
        public static implicit operator Contact(TContact_V3 right)
        {
            return new Contact
            {
                Id = right.ID,
                Name = right.Name,
                Titles = right.Titles,
                FamilyName = right.FamilyName,
                Phone = right.Phone,
                Phone2 = right.Phone2,
                Phone3 = right.Phone3,
                Phone4 = right.Phone4,
                Fax = right.Fax,
                Email = right.Email,
                PreferredContactMethod = PreferredContactMethodConversion.ToPreferredContactMethod(right.PreferredContactMethod),
                Address = new Address { Street = right.Address, City = right.City, PostalCode = right.Zipcode, Country = right.Country },
                HasDeleteFlag = right.HasDeleteFlag ?? default,
                Position = right.Position,
                FullName = right.FullName,
                HasPhoneNumber = right.HasPhoneNumber ?? default,
                AssetCount = right.AssetCount ?? default,
                CustomId = right.ContactSpecificValue,
                LocationId = right.Location.Id,
                LocationName = right.Location.Name,
                DepartmentId = right.Department.Id,
                DepartmentName = right.Department.Name,
                CostCenterId = right.CostCenter.Id,
                CostCenterName = right.CostCenter.Name,
                CompanyId = right.Company.Id,
                CompanyName = right.Company.Name,
                IsUser = right.IsUser ?? default,
                SingleFieldValues = right.SingleFieldValues.Select(x => (CustomFieldValue)x).ToList()
            };
        }

        /// <summary>
        /// Outbound conversion, as in version 2. Contact.SingleFieldValues must be non-null because
        /// Select is called on it without a null check.
        /// </summary>
        public static implicit operator TContact_V3(Contact right)
        {
            return new TContact_V3
            {
                ID = right.Id,
                Name = right.Name,
                Titles = right.Titles,
                FamilyName = right.FamilyName,
                Phone = right.Phone,
                Phone2 = right.Phone2,
                Phone3 = right.Phone3,
                Phone4 = right.Phone4,
                Fax = right.Fax,
                Email = right.Email,
                PreferredContactMethod = PreferredContactMethodConversion.FromPreferredContactMethod(right.PreferredContactMethod),
                Address = right.Address?.Street,
                City = right.Address?.City,
                Zipcode = right.Address?.PostalCode,
                Country = right.Address?.Country,
                HasDeleteFlag = right.HasDeleteFlag,
                Position = right.Position,
                FullName = right.FullName,
                HasPhoneNumber = right.HasPhoneNumber,
                AssetCount = right.AssetCount,
                ContactSpecificValue = right.CustomId,
                LocationId = right.LocationId,
                LocationName = right.LocationName,
                DepartmentId = right.DepartmentId,
                DepartmentName = right.DepartmentName,
                CostCenterId = right.CostCenterId,
                CostCenterName = right.CostCenterName,
                CompanyId = right.CompanyId,
                CompanyName = right.CompanyName,
                IsUser = right.IsUser,
                SingleFieldValues = right.SingleFieldValues.Select(x => (TCustomFieldValue_V1)x).ToList()
            };
        }

        public string Titles { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Phone4 { get; set; }
        public string Fax { get; set; }
        public TPreferedContactMethode? PreferredContactMethod { get; set; }
        public AcmpGuid DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public AcmpGuid CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public AcmpGuid CompanyId { get; set; }
        public string CompanyName { get; set; }
        public AcmpGuid LocationId { get; set; }
        public string LocationName { get; set; }
        public string Address { get; set; }
        public string Zipcode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Position { get; set; }
        public int? AssetCount { get; set; }
        public string ContactSpecificValue { get; set; }
        public TCostCenterInfo_V1 CostCenter { get; set; }
        public TLocationInfo_V1 Location { get; set; }
        public TDepartmentInfo_V1 Department { get; set; }
        public TCompanyInfo_V1 Company { get; set; }

        public bool ShouldSerializePreferredContactMethod() => PreferredContactMethod.HasValue;
        public bool ShouldSerializeAssetCount() => AssetCount.HasValue;

        public List<TCustomFieldValue_V1> SingleFieldValues { get; set; }
    }
}
