// Stands in for the management server's helpdesk tables: the items of Data/Helpdesk.xml, kept in memory.
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace AcmpServer.Helpdesk
{
    /// <summary>
    /// Everything the helpdesk area holds; items are the public API's own classes, a few with the
    /// server-side fields that no message carries whole.
    /// </summary>
    public class HelpdeskSeed
    {
        public THelpdeskSettings_V2 Settings { get; set; }
        public List<HdAssignee> Assignees { get; set; } = new List<HdAssignee>();
        public List<HdQuery> Queries { get; set; } = new List<HdQuery>();
        public List<HdTicket> Tickets { get; set; } = new List<HdTicket>();
        public List<HdTicket> Templates { get; set; } = new List<HdTicket>();
        public List<TTicketComment_V3> Comments { get; set; } = new List<TTicketComment_V3>();
        public List<HdWorkingTime> WorkingTimes { get; set; } = new List<HdWorkingTime>();
        public List<TTicketCost_V2> Costs { get; set; } = new List<TTicketCost_V2>();
        public List<TTicketAttachment_V1> Attachments { get; set; } = new List<TTicketAttachment_V1>();
    }

    /// <summary>
    /// A ticket (or a template) with its links to other tickets and to assets.
    /// </summary>
    public class HdTicket : TTicket_V4
    {
        [XmlArrayItem("string")]
        public List<AcmpGuid> LinkedTicketIds { get; set; } = new List<AcmpGuid>();

        [XmlArrayItem("string")]
        public List<AcmpGuid> AssetIds { get; set; } = new List<AcmpGuid>();

        /// <summary>
        /// Templates only.
        /// </summary>
        public bool IsHotTopic { get; set; }
    }

    /// <summary>
    /// An assignee; a user's entry names the login it belongs to and the user's full name.
    /// </summary>
    public class HdAssignee : TAssigneeInfo_V1
    {
        [XmlAttribute]
        public string Username { get; set; }

        [XmlAttribute]
        public string FullName { get; set; }
    }

    /// <summary>
    /// A helpdesk query: the ticket-list filter it runs.
    /// </summary>
    public class HdQuery : TQueryDataInfo_V1
    {
        public TGetTicketListRequest_V1 Filter { get; set; } = new TGetTicketListRequest_V1();
    }

    public class HdWorkingTime : TTicketWorkingTime_V1
    {
        public AcmpGuid TicketId { get; set; }
    }
}
