// Stands in for the management server's master data: contacts, companies, locations, departments, cost centers, contracts, documents.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace AcmpServer
{
    /// <summary>
    /// Seeded from Data/MasterData.xml (document files: Data/Documents/&lt;Filename&gt;). Every kind
    /// is kept in its newest form; older forms are copies of the same fields. The server computes
    /// paths of the hierarchies, contact names and the links of a contact to its location,
    /// department, cost center and company.
    /// </summary>
    public class MasterDataArea : IArea
    {
        public class Seed
        {
            public List<TContact_V3> Contacts { get; set; }
            public List<TCompany_V2> Companies { get; set; }
            public List<TLocation_V2> Locations { get; set; }
            public List<TDepartment_V2> Departments { get; set; }
            public List<TCostCenter_V2> CostCenters { get; set; }
            public List<TContract_V1> Contracts { get; set; }
            public List<TDocument_V1> Documents { get; set; }
        }

        private Catalog<TContact_V3> contacts;
        private Catalog<TCompany_V2> companies;
        private Catalog<TLocation_V2> locations;
        private Catalog<TDepartment_V2> departments;
        private Catalog<TCostCenter_V2> costCenters;

        public void Register(PublicApi api)
        {
            var data = api.Store.Load<Seed>("MasterData");
            var store = api.Store;
            contacts = new Catalog<TContact_V3>(api, data.Contacts, new Guid("{AC4B4F9C-3C46-4647-A9B1-E52F4B19C587}"), typeof(Contact), c => c.ID, (c, id) => c.ID = id);
            companies = new Catalog<TCompany_V2>(api, data.Companies, new Guid("{2F7CD61C-99DE-44C5-A546-9523CC87D673}"), typeof(Company), c => c.Id, (c, id) => c.Id = id);
            locations = new Catalog<TLocation_V2>(api, data.Locations, new Guid("{97FDFD8E-0A05-45B5-A899-1FC32C8E6401}"), typeof(Location), l => l.Id, (l, id) => l.Id = id);
            departments = new Catalog<TDepartment_V2>(api, data.Departments, new Guid("{4FB3FE97-7BF4-4AE6-A390-684D123A90E4}"), typeof(Department), d => d.Id, (d, id) => d.Id = id);
            costCenters = new Catalog<TCostCenter_V2>(api, data.CostCenters, new Guid("{F7A2DA48-5BAB-4CB4-B821-1B8F56600A47}"), typeof(CostCenter), c => c.Id, (c, id) => c.Id = id);
            var contracts = new Catalog<TContract_V1>(api, data.Contracts, new Guid("{8BE16E69-92C2-4EF4-ACDB-8D8E109946DA}"), typeof(Contract), c => c.Id, (c, id) => c.Id = id);
            var documents = new Catalog<TDocument_V1>(api, data.Documents, Guid.Empty, typeof(Document), d => d.Id, (d, id) => d.Id = id);
            // The seed names links by id only; the server fills the rest as after a save.
            data.Locations.ForEach(l => Complete(l, l));
            data.Departments.ForEach(d => Complete(d, d));
            data.CostCenters.ForEach(c => Complete(c, c));
            data.Companies.ForEach(c => Complete(c, c));
            data.Contacts.ForEach(c => Complete(c, c));
            var files = data.Documents.ToDictionary(d => d.Id.GetGuid(), d => File.ReadAllBytes(Path.Combine(store.Folder, "Documents", d.Filename)));

            // Contacts; one without the save's lists keeps its stored ones.
            api.Handle<TGetContactListRequest_V1>((request, session) => new TGetContactListResponse_V1 { Contacts = contacts.Items.Select(PublicApi.Copy<TContactInfo_V1>).ToList(), Version = contacts.Version });
            api.Handle<TGetContactRequest_V1>((request, session) => contacts.Get(request.Id, c => new TGetContactResponse_V1 { Contact = PublicApi.Copy<TContact_V2>(c), Version = store.Version(c.ID) }));
            api.Handle<TGetContactRequest_V2>((request, session) => contacts.Get(request.Id, c => new TGetContactResponse_V2 { Contact = c, Version = store.Version(c.ID) }));
            api.Handle<TSaveContactsRequest_V2>((request, session) => contacts.Save<TSaveContactsResponse_V2>(session, request.Contacts.Select(PublicApi.Copy<TContact_V3>), Complete));
            api.Handle<TSaveContactsRequest_V3>((request, session) => contacts.Save<TSaveContactsResponse_V3>(session, request.Contacts, Complete));
            api.Handle<TDeleteContactsRequest_V1>((request, session) => contacts.Delete<TDeleteContactsResponse_V1>(session, request.ContactIds));

            // Companies; version 1 links contacts without responsibility.
            api.Handle<TGetCompanyListRequest_V1>((request, session) => new TGetCompanyListResponse_V1 { Companies = companies.Items.Select(PublicApi.Copy<TCompanyInfo_V1>).ToList(), Version = companies.Version });
            api.Handle<TGetCompanyRequest_V1>((request, session) => companies.Get(request.Id, c =>
            {
                var company = PublicApi.Copy<TCompany_V1>(c);
                company.ContactLinkCollection = c.ContactLinkCollection.Select(l => l.Contact).ToList();
                return new TGetCompanyResponse_V1 { Company = company, Version = store.Version(c.Id) };
            }));
            api.Handle<TGetCompanyRequest_V2>((request, session) => companies.Get(request.Id, c => new TGetCompanyResponse_V2 { Company = c, Version = store.Version(c.Id) }));
            api.Handle<TSaveCompanyListRequest_V1>((request, session) => companies.Save<TSaveCompanyListResponse_V1>(session, request.CompanyList.Select(c =>
            {
                var company = PublicApi.Copy<TCompany_V2>(c);
                company.ContactLinkCollection = (c.ContactLinkCollection ?? new List<TContactInfo_V1>()).Select(contact => new TMasterDataContactLink_V1 { Contact = contact }).ToList();
                return company;
            }), Complete));
            api.Handle<TSaveCompaniesRequest_V2>((request, session) => companies.Save<TSaveCompaniesResponse_V2>(session, request.Companies, Complete));
            api.Handle<TDeleteCompanyListRequest_V1>((request, session) => companies.Delete<TDeleteCompanyListResponse_V1>(session, request.CompanyIds));

            // Locations (location, building, room), departments and cost centers.
            api.Handle<TGetLocationListRequest_V1>((request, session) => new TGetLocationListResponse_V1 { Locations = locations.Items.Select(l => { var info = PublicApi.Copy<TLocationInfo_V1>(l); info.HasSubLocations = locations.Items.Any(c => PublicApi.Same(c.ParentId, l.Id)); return info; }).ToList(), Version = locations.Version });
            api.Handle<TGetLocationRequest_V1>((request, session) => locations.Get(request.Id, l => new TGetLocationResponse_V1 { Location = PublicApi.Copy<TLocation_V1>(l), Version = store.Version(l.Id) }));
            api.Handle<TGetLocationRequest_V2>((request, session) => locations.Get(request.Id, l => new TGetLocationResponse_V2 { Location = l, Version = store.Version(l.Id) }));
            api.Handle<TSaveLocationsRequest_V1>((request, session) => locations.Save<TSaveLocationsResponse_V1>(session, request.Locations.Select(PublicApi.Copy<TLocation_V2>), Complete));
            api.Handle<TSaveLocationsRequest_V2>((request, session) => locations.Save<TSaveLocationsResponse_V2>(session, request.Locations, Complete));
            api.Handle<TDeleteLocationsRequest_V1>((request, session) => locations.Delete<TDeleteLocationsResponse_V1>(session, request.LocationIds));

            api.Handle<TGetDepartmentListRequest_V1>((request, session) => new TGetDepartmentListResponse_V1 { Departments = departments.Items.Select(PublicApi.Copy<TDepartmentInfo_V1>).ToList(), Version = departments.Version });
            api.Handle<TGetDepartmentRequest_V1>((request, session) => departments.Get(request.Id, d => new TGetDepartmentResponse_V1 { Department = PublicApi.Copy<TDepartment_V1>(d), Version = store.Version(d.Id) }));
            api.Handle<TGetDepartmentRequest_V2>((request, session) => departments.Get(request.Id, d => new TGetDepartmentResponse_V2 { Department = d, Version = store.Version(d.Id) }));
            api.Handle<TSaveDepartmentsRequest_V1>((request, session) => departments.Save<TSaveDepartmentsResponse_V1>(session, request.Departments.Select(PublicApi.Copy<TDepartment_V2>), Complete));
            api.Handle<TSaveDepartmentsRequest_V2>((request, session) => departments.Save<TSaveDepartmentsResponse_V2>(session, request.Departments, Complete));
            api.Handle<TDeleteDepartmentsRequest_V1>((request, session) => departments.Delete<TDeleteDepartmentsResponse_V1>(session, request.DepartmentIds));

            api.Handle<TGetCostCenterListRequest_V1>((request, session) => new TGetCostCenterListResponse_V1 { CostCenters = costCenters.Items.Select(PublicApi.Copy<TCostCenterInfo_V1>).ToList(), Version = costCenters.Version });
            api.Handle<TGetCostCenterRequest_V1>((request, session) => costCenters.Get(request.Id, c => new TGetCostCenterResponse_V1 { CostCenter = PublicApi.Copy<TCostCenter_V1>(c), Version = store.Version(c.Id) }));
            api.Handle<TGetCostCenterRequest_V2>((request, session) => costCenters.Get(request.Id, c => new TGetCostCenterResponse_V2 { CostCenter = c, Version = store.Version(c.Id) }));
            api.Handle<TSaveCostCentersRequest_V1>((request, session) => costCenters.Save<TSaveCostCentersResponse_V1>(session, request.CostCenters.Select(PublicApi.Copy<TCostCenter_V2>), Complete));
            api.Handle<TSaveCostCentersRequest_V2>((request, session) => costCenters.Save<TSaveCostCentersResponse_V2>(session, request.CostCenters, Complete));
            api.Handle<TDeleteCostCentersRequest_V1>((request, session) => costCenters.Delete<TDeleteCostCentersResponse_V1>(session, request.CostCenterIds));

            // Contracts and documents are read only here; a document's file goes by /rest/documents/{id}/file.
            api.Handle<TGetContractListRequest_V1>((request, session) => new TGetContractListResponse_V1 { Contracts = contracts.Items.Select(PublicApi.Copy<TContractInfo_V1>).ToList(), Version = contracts.Version });
            api.Handle<TGetContractRequest_V1>((request, session) => contracts.Get(request.Id, c => new TGetContractResponse_V1 { Contract = c, Version = store.Version(c.Id) }));
            api.Handle<TGetDocumentRequest_V1>((request, session) => documents.Get(request.DocumentId, d => new TGetDocumentResponse_V1 { Document = d }));
            api.Files["documents"] = (id => files.TryGetValue(id, out var content) ? content : null, (id, content) =>
            {
                var document = documents.Find(id);
                if (document == null)
                {
                    return false;
                }
                files[id] = content;
                document.Size = content.Length;
                document.LastEditOn = DateTime.Now;
                store.Changed(id);
                return true;
            });
        }

        /// <summary>
        /// Path of a hierarchy item: the full path of its parent ("" on the main level).
        /// </summary>
        private static (string path, string fullPath) PathOf<T>(Catalog<T> catalog, AcmpGuid parentId, string name, Func<T, string> fullPath) where T : class
        {
            var parent = catalog.Find(parentId);
            var path = parent == null ? string.Empty : fullPath(parent);
            return (path, path.Length == 0 ? name : path + "\\" + name);
        }

        private void Complete(TLocation_V2 location, TLocation_V2 existing)
        {
            (location.Path, location.FullPath) = PathOf(locations, location.ParentId, location.Name, l => l.FullPath);
            location.ContactLinkCollection ??= existing?.ContactLinkCollection ?? new List<TMasterDataContactLink_V1>();
            location.MemberLinkCollection ??= existing?.MemberLinkCollection ?? new List<TContactInfo_V1>();
        }

        private void Complete(TDepartment_V2 department, TDepartment_V2 existing)
        {
            (department.Path, department.FullPath) = PathOf(departments, department.ParentId, department.Name, d => d.FullPath);
            department.ContactLinkCollection ??= existing?.ContactLinkCollection ?? new List<TMasterDataContactLink_V1>();
            department.MemberLinkCollection ??= existing?.MemberLinkCollection ?? new List<TContactInfo_V1>();
        }

        private void Complete(TCostCenter_V2 costCenter, TCostCenter_V2 existing)
        {
            (costCenter.Path, costCenter.FullPath) = PathOf(costCenters, costCenter.ParentId, costCenter.Name, c => c.FullPath);
            costCenter.ContactLinkCollection ??= existing?.ContactLinkCollection ?? new List<TMasterDataContactLink_V1>();
            costCenter.MemberLinkCollection ??= existing?.MemberLinkCollection ?? new List<TContactInfo_V1>();
        }

        private void Complete(TCompany_V2 company, TCompany_V2 existing)
        {
            company.ContactLinkCollection ??= existing?.ContactLinkCollection ?? new List<TMasterDataContactLink_V1>();
            company.MemberLinkCollection ??= existing?.MemberLinkCollection ?? new List<TContactInfo_V1>();
            company.CompanyKinds ??= new List<TCompanyKind_V1>();
        }

        /// <summary>
        /// A contact is linked by id; the server fills the names and the linked items. Whether a
        /// contact is a user is the server's to say.
        /// </summary>
        private void Complete(TContact_V3 contact, TContact_V3 existing)
        {
            contact.FullName = $"{contact.Name} {contact.FamilyName}".Trim();
            contact.HasPhoneNumber = new[] { contact.Phone, contact.Phone2, contact.Phone3, contact.Phone4 }.Any(p => !string.IsNullOrEmpty(p));
            contact.IsUser = existing?.IsUser ?? false;
            contact.HasDeleteFlag = false;
            contact.SingleFieldValues ??= existing?.SingleFieldValues ?? new List<TCustomFieldValue_V1>();
            var location = locations.Find(contact.LocationId);
            contact.Location = location == null ? new TLocationInfo_V1() : PublicApi.Copy<TLocationInfo_V1>(location);
            contact.LocationName = location?.Name;
            var department = departments.Find(contact.DepartmentId);
            contact.Department = department == null ? new TDepartmentInfo_V1() : PublicApi.Copy<TDepartmentInfo_V1>(department);
            contact.DepartmentName = department?.Name;
            var costCenter = costCenters.Find(contact.CostCenterId);
            contact.CostCenter = costCenter == null ? new TCostCenterInfo_V1() : PublicApi.Copy<TCostCenterInfo_V1>(costCenter);
            contact.CostCenterName = costCenter?.Name;
            var company = companies.Find(contact.CompanyId);
            contact.Company = company == null ? new TCompanyInfo_V1() : PublicApi.Copy<TCompanyInfo_V1>(company);
            contact.CompanyName = company?.Name;
        }
    }
}
