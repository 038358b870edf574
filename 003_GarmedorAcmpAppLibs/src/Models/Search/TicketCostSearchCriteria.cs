/*
 * Text search criteria for the costs of one ticket, given by a non-nullable TicketId.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public class TicketCostSearchCriteria : TextSearchCriteria
    {
        public Guid TicketId { get; set; }
    }
}
