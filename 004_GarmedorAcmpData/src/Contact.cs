/*
 * Full contact record that extends ContactInfo with titles, four phone numbers, a fax, a preferred
 * contact method, a position, an address, and id/name pairs for location, department, cost center
 * and company.
 */
namespace Garmedor.Acmp.Data
{
    using System;
    using System.Collections.Generic;

    public class Contact : ContactInfo
    {
        public string Titles { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Phone4 { get; set; }
        public string Fax { get; set; }
        public PreferredContactMethod PreferredContactMethod { get; set; }
        public string Position { get; set; }
        /// <summary>
        /// Unlike the nullable AssetCount of the Info classes, this is a plain int that defaults to
        /// 0.
        /// </summary>
        public int AssetCount { get; set; }
        public string CustomId { get; set; }

        public Address Address { get; set; }

        public Guid? LocationId { get; set; }
        public string LocationName { get; set; }

        public Guid? DepartmentId { get; set; }
        public string DepartmentName { get; set; }

        public Guid? CostCenterId { get; set; }
        public string CostCenterName { get; set; }

        public Guid? CompanyId { get; set; }
        public string CompanyName { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public List<CustomFieldValue> SingleFieldValues { get; set; }
    }
}
