/*
 * Groups helpdesk configuration: lists of ticket categories, impacts, states, resolutions,
 * priorities and text modules, plus an attachment size limit and switches for closing tickets and
 * time tracking.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "HelpdeskSettings"
/// </summary>
public class THelpdeskSettings_V1
{
    public List<TTicketCategory_V1> Categories { get; set; }

    public List<TTicketImpact_V1> Impacts { get; set; }

    public List<TTicketState_V1> States { get; set; }

    public List<TTicketResolution_V1> Resolutions { get; set; }

    public List<TTicketPriority_V1> Priorities { get; set; }

    /// <summary>
    /// The nullable int and bool settings let a value be left unset, which is distinct from zero or
    /// false.
    /// </summary>
    public int? MaxAttachmentSize { get; set; }

    public bool? NeedCommentToClose { get; set; }

    public List<TTicketTextModule_V1> TextModules { get; set; }

    public bool? TimeTrackingEnabled { get; set; }

    public bool? ShowTimeTrackingDialogForNewComments { get; set; }

    public bool? TimeFrameRequiredToCloseTicket { get; set; }

    public bool? EnableResolution { get; set; }
}
