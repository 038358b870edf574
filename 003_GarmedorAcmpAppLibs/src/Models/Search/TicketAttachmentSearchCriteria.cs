/*
 * Text search criteria for the attachments of one ticket, given by a non-nullable TicketId.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public class TicketAttachmentSearchCriteria : TextSearchCriteria
    {
        public Guid TicketId { get; set; }
    }
}
