/*
 * Defines the V2 and V4 public ticket shapes and converts each to and from the internal
 * Garmedor.Acmp.Data.Ticket through implicit operators, so callers can assign one type to the
 * other without an explicit call. The inbound conversions swap absent nullable values for defaults
 * and keep the requester only when it has an ID. The outbound conversions flatten the referenced
 * category, impact, state, resolution and priority objects into their ids. CreatorTypeConversion
 * translates the creator kind in both directions, and all four operators use it. V4 repeats the V2
 * mapping and adds working time, costs and template id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// This is the ticket as V2 of the public API exposes it. The related category, impact, state
    /// and resolution appear only as ids, and the nullable fields let a client leave values out.
    /// </summary>
    public class TTicket_V2
    {
        public AcmpGuid ID { get; set; }
        public int? IntTicketId { get; set; }
        public TContactInfo_V1 Requester { get; set; }
        public string Title { get; set; }
        public string HtmlDescription { get; set; }
        public TAssigneeInfo_V1 Assignee { get; set; }
        public TContactInfo_V1 Creator { get; set; }
        public TTicketCreator_V1? CreatorType { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModified { get; set; }
        public AcmpGuid CategoryId { get; set; }
        public AcmpGuid ImpactId { get; set; }
        public int PriorityId { get; set; }
        public AcmpGuid StateId { get; set; }
        public string ResolutionId { get; set; }
        public string Keywords { get; set; }
        public List<TCustomFieldValue_V1> CustomFieldValues { get; set; }
        public TTicketEscalation_V1 Escalation { get; set; }
        public bool? ScheduledForResubmission { get; set; }
        public TTicketResubmission_V1 Resubmission { get; set; }
        public string PlainDescription { get; set; }
        /// <summary>
        /// These follow the ShouldSerialize&lt;Property&gt; pattern that .NET serializers check, so
        /// each one leaves its nullable property out of the output when it is null instead of
        /// writing an explicit null.
        /// </summary>
        public bool ShouldSerializeIntTicketId() => IntTicketId != null;
        public bool ShouldSerializeCreatorType() => CreatorType != null;
        public bool ShouldSerializeCreationDate() => CreationDate != null;
        public bool ShouldSerializeLastModified() => LastModified != null;
        public bool ShouldSerializeScheduledForResubmission() => ScheduledForResubmission != null;

        /// <summary>
        /// Builds an internal Ticket from client data. CategoryId, ImpactId, PriorityId, StateId
        /// and ResolutionId are not copied, so the returned Ticket takes none of them from this
        /// object. Absent nullable values take defaults: IntTicketId becomes 0, a missing date
        /// becomes DateTime.MinValue and ScheduledForResubmission becomes false.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.Ticket(TTicket_V2 right)
        {
            // Requester becomes Contact only when both it and its ID are non-null, so a requester
            // object without an ID yields no contact. A null CustomFieldValues list becomes an
            // empty sequence. Because Select is deferred, each value is converted only when the
            // result is enumerated, and again on every enumeration. Reminder copies the
            // resubmission expiration date, or DateTime.MinValue when there is no resubmission.
            return new Garmedor.Acmp.Data.Ticket
            {
                Assignee = right.Assignee != null ? right.Assignee : null,
                Contact = right.Requester?.ID != null ? right.Requester : null,        // client contact
                Escalation = right.Escalation,
                Id = right.ID,
                IntTicketId = right.IntTicketId ?? default,
                LastModified = right.LastModified ?? default,
                Name = right.Title,
                CreationDate = right.CreationDate ?? default,
                Creator = right.Creator, // acmp user or client contac or virtual contact (eg. sent by email)
                CreatorType = right.CreatorType.ToTicketCreator(),
                CustomFieldValues = (right.CustomFieldValues ?? new List<TCustomFieldValue_V1>()).Select(x => (Garmedor.Acmp.Data.CustomFieldValue)x),
                HtmlDescription = right.HtmlDescription,
                Keywords = right.Keywords,
                Resubmission = right.Resubmission,
                Reminder = right.Resubmission?.ExpirationDate ?? default,   // required in SetTicket for user feedback
                ScheduledForResubmission = right.ScheduledForResubmission ?? default,
                PlainDescription = right.PlainDescription
            };
        }

        /// <summary>
        /// Outbound conversion: Resolution is dereferenced without a null check, so a Ticket
        /// lacking it throws here; a missing priority is sent as 0.
        /// </summary>
        public static implicit operator TTicket_V2(Garmedor.Acmp.Data.Ticket right)
        {
            // A missing Contact becomes a Requester whose ID is built from a null Guid, so clients
            // still receive a Requester object. ResolutionId is the marker NO_RESOLUTION when the
            // id equals TicketResolution.NoResolution's. Otherwise it is the Guid in format B,
            // that is, hyphenated hex digits inside braces, in upper case. A null Category, Impact
            // or State is read through ?. and so does not throw. A null CustomFieldValues stays
            // null; otherwise the values are converted into a new List.
            return new TTicket_V2
            {
                Assignee = right.Assignee,
                Requester = right.Contact == null ? new TContactInfo_V1 { ID = new AcmpGuid((Guid?)null) } : (TContactInfo_V1)right.Contact,
                Escalation = right.Escalation,
                ID = right.Id,
                CategoryId = right.Category?.Id,
                ImpactId = right.Impact?.Id,
                StateId = right.State?.Id,
                ResolutionId = right.Resolution.Id == Garmedor.Acmp.Data.TicketResolution.NoResolution.Id ? "NO_RESOLUTION" : right.Resolution.Id.ToString("B").ToUpper(),
                IntTicketId = right.IntTicketId,
                LastModified = right.LastModified,
                Title = right.Name,
                PriorityId = right.Priority?.Id ?? 0,
                CreationDate = right.CreationDate,
                Creator = right.Creator == null ? null : right.Creator, // user or contact or virtual contact (eg. sent by email)
                CreatorType = right.CreatorType.ToTTicketCreator_V1(),  // user or contact or empty
                CustomFieldValues = right.CustomFieldValues?.Select(x => (TCustomFieldValue_V1)x).ToList(),
                HtmlDescription = right.HtmlDescription,
                Keywords = right.Keywords,
                Resubmission = right.Resubmission,
                ScheduledForResubmission = right.ScheduledForResubmission,
                PlainDescription = right.PlainDescription
            };
        }
    }

    /// <summary>
    /// Same mapping as TTicket_V2, adding working time, costs and template.
    /// </summary>
    public class TTicket_V4
    {
        public AcmpGuid ID { get; set; }
        public int? IntTicketId { get; set; }
        public TContactInfo_V1 Requester { get; set; }
        public string Title { get; set; }
        public string HtmlDescription { get; set; }
        public TAssigneeInfo_V1 Assignee { get; set; }
        public TContactInfo_V1 Creator { get; set; }
        public TTicketCreator_V1? CreatorType { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModified { get; set; }
        public AcmpGuid CategoryId { get; set; }
        public AcmpGuid ImpactId { get; set; }
        public int PriorityId { get; set; }
        public AcmpGuid StateId { get; set; }
        public string ResolutionId { get; set; }
        public string Keywords { get; set; }
        public List<TCustomFieldValue_V1> CustomFieldValues { get; set; }
        public TTicketEscalation_V1 Escalation { get; set; }
        public bool? ScheduledForResubmission { get; set; }
        public TTicketResubmission_V1 Resubmission { get; set; }
        public string PlainDescription { get; set; }
        /// <summary>
        /// These three fields are copied unchanged in both directions, with no null fallback or
        /// default substitution.
        /// </summary>
        public int TotalWorkingTimeMinutes { get; set; }
        public double TotalTicketCosts { get; set; }
        public AcmpGuid TemplateId { get; set; }

        /// <summary>
        /// Unlike V2, Creator is dropped when it has no ID. A null CustomFieldValues list is
        /// treated as empty.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.Ticket(TTicket_V4 right)
        {
            // Otherwise this matches the V2 inbound mapping. The category, impact, priority, state
            // and resolution ids are not copied back, absent nullable values take defaults, and
            // Reminder takes the resubmission expiration date.
            return new Garmedor.Acmp.Data.Ticket
            {
                Assignee = right.Assignee != null ? right.Assignee : null,
                Contact = right.Requester?.ID != null ? right.Requester : null,        // client contact
                Escalation = right.Escalation,
                Id = right.ID,
                IntTicketId = right.IntTicketId ?? default,
                LastModified = right.LastModified ?? default,
                Name = right.Title,
                CreationDate = right.CreationDate ?? default,
                Creator = right.Creator?.ID != null ? right.Creator : null, // acmp user or client contac or virtual contact (eg. sent by email)
                CreatorType = right.CreatorType.ToTicketCreator(),
                CustomFieldValues = (right.CustomFieldValues ?? new List<TCustomFieldValue_V1>()).Select(x => (Garmedor.Acmp.Data.CustomFieldValue)x),
                HtmlDescription = right.HtmlDescription,
                Keywords = right.Keywords,
                Resubmission = right.Resubmission,
                Reminder = right.Resubmission?.ExpirationDate ?? default,   // required in SetTicket for user feedback
                ScheduledForResubmission = right.ScheduledForResubmission ?? default,
                PlainDescription = right.PlainDescription,
                TotalWorkingTimeMinutes = right.TotalWorkingTimeMinutes,
                TotalTicketCosts = right.TotalTicketCosts,
                TemplateId = right.TemplateId
            };
        }

        public static implicit operator TTicket_V4(Garmedor.Acmp.Data.Ticket right)
        {
            // This mirrors the V2 outbound operator field for field and then adds working time,
            // costs and template id. The same rules for a missing Contact, for Resolution and for
            // Priority therefore apply.
            return new TTicket_V4
            {
                Assignee = right.Assignee,
                Requester = right.Contact == null ? new TContactInfo_V1 { ID = new AcmpGuid((Guid?)null) } : (TContactInfo_V1)right.Contact,
                Escalation = right.Escalation,
                ID = right.Id,
                CategoryId = right.Category?.Id,
                ImpactId = right.Impact?.Id,
                StateId = right.State?.Id,
                ResolutionId = right.Resolution.Id == Garmedor.Acmp.Data.TicketResolution.NoResolution.Id ? "NO_RESOLUTION" : right.Resolution.Id.ToString("B").ToUpper(),
                IntTicketId = right.IntTicketId,
                LastModified = right.LastModified,
                Title = right.Name,
                PriorityId = right.Priority?.Id ?? 0,                     // Unterticket kann ohne Priorität erstellt werden!
                CreationDate = right.CreationDate,
                Creator = right.Creator == null ? null : right.Creator, // user or contact or virtual contact (eg. sent by email)
                CreatorType = right.CreatorType.ToTTicketCreator_V1(),  // user or contact or empty
                CustomFieldValues = right.CustomFieldValues?.Select(x => (TCustomFieldValue_V1)x).ToList(),
                HtmlDescription = right.HtmlDescription,
                Keywords = right.Keywords,
                Resubmission = right.Resubmission,
                ScheduledForResubmission = right.ScheduledForResubmission,
                PlainDescription = right.PlainDescription,
                TotalWorkingTimeMinutes = right.TotalWorkingTimeMinutes,
                TotalTicketCosts = right.TotalTicketCosts,
                TemplateId = right.TemplateId
            };
        }
    }

    /// <summary>
    /// Maps the creator kind between the internal TicketCreatorType, an object identified by a
    /// numeric Id, and the public TTicketCreator_V1 enum. In both directions an unknown or missing
    /// kind becomes the ACMP user kind instead of failing.
    /// </summary>
    static class CreatorTypeConversion
    {
        /// <summary>
        /// Matches on Id: 0 through 4 map in order to tcACMPUser, tcEMail, tcSelfService,
        /// tcClientCommand and tcPublicAPI. A null creator type or any other Id, such as 7, yields
        /// tcACMPUser, so the nullable result is never null.
        /// </summary>
        public static TTicketCreator_V1? ToTTicketCreator_V1(this Garmedor.Acmp.Data.TicketCreatorType value)
        {
            if (value == null) return TTicketCreator_V1.tcACMPUser;

            switch (value.Id)
            {
                case 0:
                    return TTicketCreator_V1.tcACMPUser;
                case 1:
                    return TTicketCreator_V1.tcEMail;
                case 2:
                    return TTicketCreator_V1.tcSelfService;
                case 3:
                    return TTicketCreator_V1.tcClientCommand;
                case 4:
                    return TTicketCreator_V1.tcPublicAPI;
            }

            return TTicketCreator_V1.tcACMPUser;
        }

        /// <summary>
        /// Maps each enum member to its counterpart. A null value, which comes from leaving
        /// CreatorType out of a V2 or V4 object, becomes AcmpUser, and so does any member not
        /// listed.
        /// </summary>
        public static Garmedor.Acmp.Data.TicketCreatorType ToTicketCreator(this TTicketCreator_V1? value)
        {
            if (value == null) return Garmedor.Acmp.Data.TicketCreatorType.AcmpUser;

            switch (value)
            {
                case TTicketCreator_V1.tcACMPUser:
                    return Garmedor.Acmp.Data.TicketCreatorType.AcmpUser;
                case TTicketCreator_V1.tcEMail:
                    return Garmedor.Acmp.Data.TicketCreatorType.Email;
                case TTicketCreator_V1.tcSelfService:
                    return Garmedor.Acmp.Data.TicketCreatorType.SelfService;
                case TTicketCreator_V1.tcClientCommand:
                    return Garmedor.Acmp.Data.TicketCreatorType.ClientCommand;
                case TTicketCreator_V1.tcPublicAPI:
                    return Garmedor.Acmp.Data.TicketCreatorType.PublicApi;
            }

            return Garmedor.Acmp.Data.TicketCreatorType.AcmpUser;
        }
    }
}
