/*
 * Defines the public asset type shape, with implicit conversions both ways to the internal
 * AssetType. Each field setting list is converted element by element through
 * TAssetFieldSetting_V1's operators. The two directions treat missing data differently. Inbound
 * lists are used as sent, while outbound lists are replaced with empty ones when missing.
 */
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TAssetType_V1
    {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public AcmpGuid ParentId { get; set; }
        public string FullPath { get; set; }
        public string Description { get; set; }
        public List<TAssetFieldSetting_V1> BasicFields { get; set; }
        public List<TAssetFieldSetting_V1> CustomFields { get; set; }
        public int AssetCount { get; set; }

        /// <summary>
        /// BasicFields and CustomFields are read with no null check, so a type sent without either
        /// list throws ArgumentNullException from Select. Both lists become arrays.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.AssetType(TAssetType_V1 right)
        {
            return new AssetType
            {
                Id = right.Id,
                Description = right.Description,
                FullPath = right.FullPath,
                BasicFields = right.BasicFields.Select(x => (AssetFieldSetting)x).ToArray(),
                CustomFields = right.CustomFields.Select(x => (AssetFieldSetting)x).ToArray(),
                AssetCount = right.AssetCount,
                Name = right.Name,
                ParentId = right.ParentId,
                Path = right.Path,
            };
        }

        /// <summary>
        /// Null internal lists become empty lists. AssetCount is read through Value, so an internal
        /// type with no count throws InvalidOperationException.
        /// </summary>
        public static implicit operator TAssetType_V1(Garmedor.Acmp.Data.AssetType right)
        {
            return new TAssetType_V1
            {
                Id = right.Id,
                Description = right.Description,
                FullPath = right.FullPath,
                BasicFields = right.BasicFields?.Select(x => (TAssetFieldSetting_V1)x).ToList() ?? new List<TAssetFieldSetting_V1>(),
                CustomFields = right.CustomFields?.Select(x => (TAssetFieldSetting_V1)x).ToList() ?? new List<TAssetFieldSetting_V1>(),
                AssetCount = right.AssetCount.Value,
                Name = right.Name,
                ParentId = right.ParentId,
                Path = right.Path,
            };
        }
    }
}
