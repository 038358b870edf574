using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket list request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketList")]
    public class TGetTicketListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. The filters below follow their own comments: an empty or null guid
            // ignores that filter, and the filters that are set narrow the result together.
            // StateId, CategoryId, ImpactId, ContactId and AssigneeId are AcmpGuid values.
            // ResolutionId and PriorityId are strings, so the empty guid for those two has to be
            // sent as the text of the all-zero guid or as null. FilterText is a plain string with
            // no ignore value stated. Each filter takes one ID only, so matching several values
            // takes several requests.
            get { return 1; }
        }

        /// <summary>
        /// Text to filter by (only results containing the text will be returned)
        /// </summary>
        public string FilterText { get; set; }

        /// <summary>
        /// State to filter by (ID of the ticket state, only tickets with this state will be returned)
        /// Empty guid (AcmpGuid.Empty, guid 00000000-0000-0000-0000-000000000000, can also be sent as null) means ignore this argument
        /// </summary>
        public AcmpGuid StateId { get; set; }

        /// <summary>
        /// Resolution to filter by (ID of a ticket resolution, only the tickets with this resolution will be returned)
        /// Empty guid (AcmpGuid.Empty, guid 00000000-0000-0000-0000-000000000000, can also be sent as null) means ignore this argument
        /// 
        /// Attention! Currently only 1 resolution can be chosen
        /// </summary>
        public string ResolutionId { get; set; }

        /// <summary>
        /// Priority to filter by (ID of a priority, only the tickets with this priority will be returned)
        /// Empty guid (AcmpGuid.Empty, guid 00000000-0000-0000-0000-000000000000, can also be sent as null) means ignore this argument
        /// </summary>
        public string PriorityId { get; set; }

        /// <summary>
        /// Category to filter by (ID of a category, only the tickets with this category will be returned)
        /// Empty guid (AcmpGuid.Empty, guid 00000000-0000-0000-0000-000000000000, can also be sent as null) means ignore this argument
        /// 
        /// Attention! Currently only 1 category can be chosen
        /// </summary>
        public AcmpGuid CategoryId { get; set; }

        /// <summary>
        /// Impact to filter by (ID of an impact, only the tickets with this impact will be returned)
        /// Empty guid (AcmpGuid.Empty, guid 00000000-0000-0000-0000-000000000000, can also be sent as null) means ignore this argument
        /// 
        /// Attention! Currently only 1 impact can be chosen
        /// </summary>
        public AcmpGuid ImpactId { get; set; }

        /// <summary>
        /// User/contact to filter by (ID of a user or contact, only the tickets with this user/contact will be returned)
        /// Empty guid (AcmpGuid.Empty, guid 00000000-0000-0000-0000-000000000000, can also be sent as null) means ignore this argument
        /// 
        /// Attention! Currently only 1 user/contact can be chosen
        /// </summary>
        public AcmpGuid ContactId { get; set; }

        /// <summary>
        /// Assignee to filter by (ID of an assignee, only the tickets assigned to this user will be returned)
        /// Empty guid (AcmpGuid.Empty, guid 00000000-0000-0000-0000-000000000000, can also be sent as null) means ignore this argument
        /// 
        /// Attention! Currently only 1 assignee can be chosen
        /// </summary>
        public AcmpGuid AssigneeId { get; set; }
    }
}
