/*
 * Text search criteria scoped to one asset through a non-nullable AssetId.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public class TicketAssetSearchCriteria : TextSearchCriteria
    {
		public Guid AssetId { get; set; }
    }
}
