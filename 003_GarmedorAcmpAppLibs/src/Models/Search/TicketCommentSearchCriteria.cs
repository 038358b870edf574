/*
 * Text search criteria for ticket comments; unlike the sibling ticket criteria, its TicketId is
 * nullable.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
    public class TicketCommentSearchCriteria : TextSearchCriteria
    {
		public Guid? TicketId { get; set; }
	}
}
