/*
 * Holds the same helpdesk settings as THelpdeskSettings_V1, with the same nullable members, and
 * adds whether ticket keywords are mandatory, plus string lists naming mandatory custom fields and
 * selected ticket and contact fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "HelpdeskSettings"
/// </summary>
public class THelpdeskSettings_V2
{
    public List<TTicketCategory_V1> Categories { get; set; }

    public List<TTicketImpact_V1> Impacts { get; set; }

    public List<TTicketState_V1> States { get; set; }

    public List<TTicketResolution_V1> Resolutions { get; set; }

    public List<TTicketPriority_V1> Priorities { get; set; }

    public int? MaxAttachmentSize { get; set; }

    public bool? NeedCommentToClose { get; set; }

    public List<TTicketTextModule_V1> TextModules { get; set; }

    public bool? TimeTrackingEnabled { get; set; }

    public bool? ShowTimeTrackingDialogForNewComments { get; set; }

    public bool? TimeFrameRequiredToCloseTicket { get; set; }

    public bool? EnableResolution { get; set; }

    /// <summary>
    /// Nullable like the other switches, so null means unset, not false.
    /// </summary>
    public bool? IsTicketKeywordsMandatory { get; set; }

    /// <summary>
    /// Each of these three lists holds plain strings.
    /// </summary>
    public List<string> MandatoryCustomFields { get; set; }

    public List<string> SelectedTicketFields { get; set; }

    public List<string> SelectedContactFields { get; set; }
}
