/*
 * Exposes helpdesk configuration: lookup lists for ticket attributes, lists of field Guids, an
 * attachment size limit, and boolean rules for closing tickets, time tracking, resolutions and
 * keywords. LoadAsync returns an ErrorCode.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface IHelpdeskSettings
	{
		IList<TicketCategory> Categories { get; }
		IList<BusinessImpact> Impacts { get; }
		IList<TicketStatus> States { get; }
		IList<TicketResolution> Resolutions { get; }
		IList<TicketPriority> Priorities { get; }
		IList<TicketTextModule> TextModules { get; }
		IList<Guid> MandatoryCustomFields {get;}
		IList<Guid> SelectedTicketFields {get;}
		IList<Guid> SelectedContactFields {get;}

		int MaxAttachementSize { get; }
		bool NeedCommentToClose { get; }
		bool TimeTrackingEnabled { get; }
		bool ShowTimeTrackingDialogForNewComments { get; }
		bool TimeFrameRequiredToCloseTicket { get; }
		bool EnableResolution { get; }
		bool IsTicketKeywordsMandatory { get; }

		Task<ErrorCode> LoadAsync();
	}
}
