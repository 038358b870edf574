/*
 * Ticket search filter with free text and optional state, resolution, category, impact, contact
 * and assignee ids; PriorityId is an int rather than a Guid.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models.Search
{
	public class TicketSearchCriteria : SearchCriteria
	{
		public string FilterText { get; set; }
		public Guid? StateId { get; set; }
		public Guid? ResolutionId { get; set; }
		public int? PriorityId { get; set; }
		public Guid? CategoryId { get; set; }
		public Guid? ImpactId { get; set; }
		public Guid? ContactId { get; set; }
		public Guid? AssigneeId { get; set; }
	}
}
