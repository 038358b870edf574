/*
 * Text search criteria for the working-time entries of one ticket, given by TicketId.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
	public class TicketWorkingTimeSearchCriteria : TextSearchCriteria
	{
		public Guid TicketId { get; set; }
	}
}
