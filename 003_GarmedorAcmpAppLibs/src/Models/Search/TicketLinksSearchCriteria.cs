/*
 * Text search criteria for the links of one ticket, given by a non-nullable TicketId.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public class TicketLinksSearchCriteria : TextSearchCriteria
    {
        public Guid TicketId { get; set; }
	}
}
