/*
 * Maps item kind names to fixed GUIDs through a lookup table that each service instance builds
 * when it is created. Callers pass a name to GetIdentifier, which returns the matching GUID or
 * throws when the name has no entry.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Interfaces;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class AcmpItemKindsService : IAcmpItemKindsService
    {
        public Guid GetIdentifier(string name)
        {
            // The lookup is exact and case-sensitive because the dictionary uses the default
            // string comparer, so "contactinfo" misses while "ContactInfo" hits. A null name makes
            // TryGetValue throw ArgumentNullException.
            if (acmpItemKinds.TryGetValue(name, out var kind))
            {
                return kind;
            }

            // An unknown name throws instead of returning Guid.Empty, so callers never receive an
            // identifier that looks valid but is not.
            throw new InvalidOperationException("AcmpItemKindsService couldn't find ItemKind entry for " + name);
        }

        /// <summary>
        /// A repeated key in this initializer would throw while the instance is being constructed.
        /// </summary>
        Dictionary<string, Guid> acmpItemKinds = new Dictionary<string, Guid>
        {
            { "ContactInfo", Guid.Parse("{AC4B4F9C-3C46-4647-A9B1-E52F4B19C587}") },
            { "AssetTypeInfo", Guid.Parse("{440A2F6C-A811-4872-AC44-9B92DD2287EC}") },
            { "LocationInfo", Guid.Parse("{97FDFD8E-0A05-45B5-A899-1FC32C8E6401}") },
            { "CostCenterInfo", Guid.Parse("{F7A2DA48-5BAB-4CB4-B821-1B8F56600A47}") },
            { "DepartmentInfo", Guid.Parse("{4FB3FE97-7BF4-4AE6-A390-684D123A90E4}") },
            { "CompanyInfo", Guid.Parse("{2F7CD61C-99DE-44C5-A546-9523CC87D673}") },
            { "CustomField", Guid.Parse("{E2747F40-D1B8-4743-81BB-7E27C60D5250}") },
            { "AssetCollectionInfo", Guid.Parse("{3E6A9757-92F2-4E12-87C0-2540712EC90A}") },
            { "ContractInfo", Guid.Parse("{8BE16E69-92C2-4EF4-ACDB-8D8E109946DA}") },
            { "QueryDataInfo", Guid.Parse("{AD69BECD-DAD4-400F-ACF4-77EFF74F10E2}") },
            { "HdQuery", Guid.Parse("{AD8D7A5C-492E-4B4B-96FA-B47BF5B454FC}") },
            { "TicketTextModule", Guid.Parse("{48A5E269-5D5F-4014-9B79-3603C7152BA9}") },
            { "AssigneeInfo", Guid.Parse("{608B5454-6708-4E35-8C65-E2518B362B3F}") },
            { "TicketTemplate", Guid.Parse("{03A26AA0-97E9-4857-B99A-E43AB5AA5F71}") },
        };
    }
}
