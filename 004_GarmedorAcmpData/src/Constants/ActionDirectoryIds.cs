/*
 * Holds fixed Guid keys for nine action directory areas, from hardware assets and helpdesk to
 * documents, contacts, contracts and locations. As static readonly fields they are built once, on
 * first use of the class, and cannot be reassigned. Guid equality compares by value, so any code
 * can test an id against them.
 */
using System;

namespace Garmedor.Acmp.Data.Constants
{
    public static class ActionDirectoryIds
    {
        public static readonly Guid HardwareAssets = new Guid("{1462C019-457B-44DA-BB7E-56464889EF34}");
        public static readonly Guid Helpdesk = new Guid("{EFA3C3AA-03E0-4612-8EFB-445E4BC97E39}");
        public static readonly Guid Documents = new Guid("{97E06A90-8E00-44FE-A89D-97B6A10DAA92}");
        public static readonly Guid Contacts = new Guid("{22C01224-B4E3-4F0C-96C6-7AD9982485C7}");
        public static readonly Guid Companys = new Guid("{075C4DE9-D1A5-4933-A68E-FC895BC7001A}");
        public static readonly Guid Contracts = new Guid("{BC0D8D21-5F86-426C-9AD7-19BAE7A9E8AE}");
        public static readonly Guid Departments = new Guid("{C70E279E-640B-49EB-A827-F60D9AD574A7}");
        public static readonly Guid CostCenter = new Guid("{B7123FB6-BB92-4B8A-8469-6F4A2AAD4715}");
        public static readonly Guid Locations = new Guid("{4C4E8029-0BF0-4BA5-9FF3-CB57D3EA3906}");
    }
}
