/*
 * Base link record that adds only the linked asset's id to AcmpData.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class AssetLinkInfo : AcmpData
    {
        public Guid AssetId { get; set; }
    }
}
