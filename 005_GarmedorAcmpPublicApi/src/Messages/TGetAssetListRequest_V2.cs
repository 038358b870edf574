using System;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Asset list query, version 2. Each id field filters by one related entity.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetList")]
    public class TGetAssetListRequest_V2 : PublicApiRequest
    {
        /// <summary>
        /// Message version 2 of GetAssetList.
        /// </summary>
        public override int Version => 2;

        /// <summary>
        /// Free-text filter on assets.
        /// </summary>
        public string FilterText { get; set; }

        /// <summary>
        /// <para>Filter to select assets in specific location.</para>
        /// </summary>
        public AcmpGuid LocationId { get; set; }

        /// <summary>
        /// <para>Filter to select assets in specific department.</para>
        /// </summary>
        public AcmpGuid DepartmentId { get; set; }

        /// <summary>
        /// <para>Filter to select assets from a specific manufacturer.</para>
        /// </summary>
        public AcmpGuid ManufacturerId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific vendor.</para>
        /// </summary>
        public AcmpGuid VendorId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific servicePartner.</para>
        /// </summary>
        public AcmpGuid ServicePartnerId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific costCenter.</para>
        /// </summary>
        public AcmpGuid CostCenterId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific contact.</para>
        /// </summary>
        public AcmpGuid ContactId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific contract.</para>
        /// </summary>
        public AcmpGuid ContractId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific assetType.</para>
        /// </summary>
        public AcmpGuid AssetTypeId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific assetCollection.</para>
        /// </summary>
        public AcmpGuid AssetCollectionId { get; set; }
        /// <summary>
        /// Filter to select assets of a specific ticket.
        /// </summary>
        public AcmpGuid TicketID { get; set; }
    }

    /// <summary>
    /// Same filters as version 2. Its response returns the version 2 form of asset info.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetList")]
    public class TGetAssetListRequest_V3 : PublicApiRequest
    {
        /// <summary>
        /// Message version 3 of GetAssetList.
        /// </summary>
        public override int Version => 3;

        /// <summary>
        /// Free-text filter on assets.
        /// </summary>
        public string FilterText { get; set; }

        /// <summary>
        /// <para>Filter to select assets in specific location.</para>
        /// </summary>
        public AcmpGuid LocationId { get; set; }

        /// <summary>
        /// <para>Filter to select assets in specific department.</para>
        /// </summary>
        public AcmpGuid DepartmentId { get; set; }

        /// <summary>
        /// <para>Filter to select assets from a specific manufacturer.</para>
        /// </summary>
        public AcmpGuid ManufacturerId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific vendor.</para>
        /// </summary>
        public AcmpGuid VendorId { set; get; }

        /// <summary>
        /// <para>Filter to select assets of a specific servicePartner.</para>
        /// </summary>
        public AcmpGuid ServicePartnerId { set; get; }

        /// <summary>
        /// <para>Filter to select assets of a specific costCenter.</para>
        /// </summary>
        public AcmpGuid CostCenterId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific contact.</para>
        /// </summary>
        public AcmpGuid ContactId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific contract.</para>
        /// </summary>
        public AcmpGuid ContractId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific assetType.</para>
        /// </summary>
        public AcmpGuid AssetTypeId { get; set; }

        /// <summary>
        /// <para>Filter to select assets of a specific assetCollection.</para>
        /// </summary>
        public AcmpGuid AssetCollectionId { get; set; }
        /// <summary>
        /// Filter to select assets of a specific ticket.
        /// </summary>
        public AcmpGuid TicketID { get; set; }
    }
}
