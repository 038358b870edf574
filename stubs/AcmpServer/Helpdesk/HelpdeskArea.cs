// Stands in for the management server's helpdesk: settings, assignees, queries, templates and tickets (Data/Helpdesk.xml).
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using static AcmpServer.PublicApi;

namespace AcmpServer.Helpdesk
{
    /// <summary>
    /// The ticket actions; comments, working times, costs and attachments are in
    /// HelpdeskArea.Items.cs. Saves and deletes change the seeded items; an unknown id answers
    /// ErrorElementNotFound.
    /// </summary>
    public partial class HelpdeskArea : IArea
    {
        private const string NoResolution = "NO_RESOLUTION";
        // The server's empty date: a ticket without a resubmission has it as the expiration date.
        private static readonly DateTime NoDate = new DateTime(1899, 12, 30);
        private static readonly Guid SettingsKey = Guid.Parse("{35889059-A080-46C3-9EF2-291003102AEB}");
        private static readonly Guid QueriesKey = Guid.Parse("{AD69BECD-DAD4-400F-ACF4-77EFF74F10E2}");
        private static readonly Guid AssigneesKey = Guid.Parse("{608B5454-6708-4E35-8C65-E2518B362B3F}");
        private static readonly Guid TemplatesKey = Guid.Parse("{03A26AA0-97E9-4857-B99A-E43AB5AA5F71}");

        private PublicApi api;
        private HelpdeskSeed data;

        public void Register(PublicApi api)
        {
            this.api = api;
            data = api.Store.Load<HelpdeskSeed>("Helpdesk");
            api.AssetsOfTicket = id => Ticket(id)?.AssetIds.Select(a => a.GetGuid()) ?? Enumerable.Empty<Guid>();

            api.Handle<TGetHelpdeskSettingsRequest_V2>((request, session) => new TGetHelpdeskSettingsResponse_V2 { HelpdeskSettings = data.Settings, Version = api.Store.Version(SettingsKey) });
            api.Handle<TGetHelpdeskSettingsRequest_V1>((request, session) => new TGetHelpdeskSettingsResponse_V1 { HelpdeskSettings = Copy<THelpdeskSettings_V1>(data.Settings), Version = api.Store.Version(SettingsKey) });
            api.Handle<TGetAssigneeListRequest_V1>((request, session) => new TGetAssigneeListResponse_V1 { Assignees = data.Assignees.Select(a => Copy<TAssigneeInfo_V1>(a)).ToList(), Version = api.Store.Version(AssigneesKey) });
            api.Handle<TGetQueryListRequest_V1>((request, session) => new TGetQueryListResponse_V1
            {
                QueryList = data.Queries.Where(q => (q.QueryKind ?? TQueryKind_V1.qkHDQuery) == request.QueryKind).Select(q => Copy<TQueryDataInfo_V1>(q)).ToList(),
                Version = api.Store.Version(QueriesKey)
            });
            api.Handle<TGetTicketListByQueryRequest_V2>((request, session) =>
            {
                var query = data.Queries.FirstOrDefault(q => Same(q.Id, request.QueryId));
                return query == null ? NotFound<TGetTicketListByQueryResponse_V2>() : new TGetTicketListByQueryResponse_V2 { TicketList = List(query.Filter), Version = api.Store.Version(QueriesKey) };
            });
            api.Handle<TGetTicketListRequest_V1>((request, session) => new TGetTicketListResponse_V1 { Tickets = List(request) });
            api.Handle<TGetTicketListOfAssetRequest_V1>((request, session) => new TGetTicketListOfAssetResponse_V1 { Tickets = data.Tickets.Where(t => t.AssetIds.Any(a => Same(a, request.Id))).Select(Info).ToList() });
            api.Handle<TGetLinkedTicketsOfTicketRequest_V1>((request, session) =>
            {
                var ticket = Ticket(request.TicketId);
                return ticket == null ? NotFound<TGetLinkedTicketsOfTicketResponse_V1>() : new TGetLinkedTicketsOfTicketResponse_V1
                {
                    Tickets = data.Tickets.Where(t => t.LinkedTicketIds.Any(l => Same(l, ticket.ID)) || ticket.LinkedTicketIds.Any(l => Same(l, t.ID))).Select(Info).ToList()
                };
            });
            api.Handle<TGetTicketRequest_V3>((request, session) =>
            {
                var ticket = Ticket(request.ID);
                return ticket == null ? NotFound<TGetTicketResponse_V3>() : new TGetTicketResponse_V3 { Ticket = Copy<TTicket_V2>(ToV4(ticket)) };
            });
            api.Handle<TSaveTicketRequest_V3>((request, session) => new TSaveTicketResponse_V3 { ResultCode = Save(request.Ticket, request.Ticket.ID, null, session) });
            api.Handle<TSaveTicketRequest_V4>((request, session) => new TSaveTicketResponse_V4 { ResultCode = Save(request.Ticket, request.Ticket.ID, request.Ticket.TemplateId, session) });
            api.Handle<TGetTicketTemplateListRequest_V1>((request, session) => new TGetTicketTemplateListResponse_V1
            {
                TemplateList = data.Templates.Select(t => new TTicketTemplateInfo_V1 { Id = t.ID, Name = t.Title, IsHotTopic = t.IsHotTopic }).ToList(),
                Version = api.Store.Version(TemplatesKey)
            });
            api.Handle<TGetTicketFromTemplateRequest_V1>((request, session) =>
            {
                var template = data.Templates.FirstOrDefault(t => Same(t.ID, request.TemplateId));
                if (template == null)
                {
                    return NotFound<TGetTicketFromTemplateResponse_V1>();
                }
                // A new ticket, saved later with SaveTicket v4 and the template's id.
                var ticket = ToV4(template);
                (ticket.ID, ticket.IntTicketId, ticket.TemplateId) = (Guid.NewGuid(), null, template.ID);
                return new TGetTicketFromTemplateResponse_V1 { Ticket = ticket };
            });
            api.Handle<TSaveReminderOfTicketRequest_V1>((request, session) => new TSaveReminderOfTicketResponse_V1 { ResultCode = Edit(request.TicketId, session, ticket => (ticket.Resubmission, ticket.ScheduledForResubmission) = (request.Reminder, true)) });
            api.Handle<TDeleteReminderOfTicketRequest_V1>((request, session) => new TDeleteReminderOfTicketResponse_V1 { ResultCode = Edit(request.TicketId, session, ticket => (ticket.Resubmission, ticket.ScheduledForResubmission) = (null, false)) });
            api.Handle<TReopenTicketRequest_V1>((request, session) => new TReopenTicketResponse_V1
            {
                ResultCode = Edit(request.TicketId, session, ticket => ticket.StateId = data.Settings.States.Where(s => s.Id.GetGuid() != TicketStatus.TicketClosedId).OrderBy(s => s.StateOrder).First().Id)
            });
            api.Handle<TCloseTicketRequest_V1>((request, session) => new TCloseTicketResponse_V1 { ResultCode = Close(request, session) });
            api.Handle<TMergeTicketsRequest_V1>((request, session) => new TMergeTicketsResponse_V1 { ResultCode = Merge(request.SourceTicketId, request.TargetTicketId, session) });
            RegisterItems();
        }

        private HdTicket Ticket(AcmpGuid id) => data.Tickets.FirstOrDefault(t => Same(t.ID, id));

        /// <summary>
        /// The contact the server records as creator for the session's user: its assignee entry.
        /// </summary>
        private TContactInfo_V1 Me(SicsSession session)
        {
            var assignee = data.Assignees.FirstOrDefault(a => string.Equals(a.Username, session.Username, StringComparison.OrdinalIgnoreCase));
            return new TContactInfo_V1 { ID = assignee?.Id ?? AcmpGuid.HashToAcmpGuid(session.Username), Name = assignee?.FullName ?? session.Username, FullName = assignee?.FullName ?? session.Username, IsUser = true };
        }

        /// <summary>
        /// The ticket as GetTicket answers it: escalation, resubmission, custom fields and
        /// resolution always present (the client converts them without null checks), totals
        /// computed.
        /// </summary>
        private TTicket_V4 ToV4(HdTicket ticket)
        {
            var result = Copy<TTicket_V4>(ticket);
            result.Escalation ??= new TTicketEscalation_V1 { Id = new AcmpGuid((Guid?)null) };
            result.Resubmission ??= new TTicketResubmission_V1 { ExpirationDate = NoDate };
            result.CustomFieldValues ??= new List<TCustomFieldValue_V1>();
            result.ResolutionId ??= NoResolution;
            result.TotalWorkingTimeMinutes = (int)data.WorkingTimes.Where(w => Same(w.TicketId, ticket.ID)).Sum(w => (w.EndDate - w.StartDate).TotalMinutes);
            result.TotalTicketCosts = data.Costs.Where(c => Same(c.TicketId, ticket.ID)).Sum(c => c.UnitPrice * c.Amount);
            return result;
        }

        private static TTicketInfo_V2 Info(HdTicket ticket) => new TTicketInfo_V2
        {
            Id = ticket.ID,
            IntTicketId = ticket.IntTicketId,
            Title = ticket.Title,
            StateId = ticket.StateId,
            EscalationLevel = ticket.Escalation?.Level,
            Reminder = ticket.Resubmission?.ExpirationDate,
            Assignee = ticket.Assignee,
            Contact = ticket.Requester,
            LastModified = ticket.LastModified
        };

        /// <summary>
        /// The tickets matching every filter that is set, newest first. FilterText searches
        /// number, title, description and keywords.
        /// </summary>
        private List<TTicketInfo_V2> List(TGetTicketListRequest_V1 filter)
        {
            return data.Tickets.Where(t => Matches(filter.FilterText, t.IntTicketId?.ToString(), t.Title, t.PlainDescription, t.HtmlDescription, t.Keywords)
                    && Matches(filter.StateId, t.StateId) && Matches(filter.CategoryId, t.CategoryId) && Matches(filter.ImpactId, t.ImpactId)
                    && Matches(filter.ContactId, t.Requester?.ID) && Matches(filter.AssigneeId, t.Assignee?.Id)
                    && (filter.ResolutionId == null || string.Equals(filter.ResolutionId, t.ResolutionId ?? NoResolution, StringComparison.OrdinalIgnoreCase))
                    && (filter.PriorityId == null || filter.PriorityId == t.PriorityId.ToString()))
                .OrderByDescending(t => t.IntTicketId).Select(Info).ToList();
        }

        /// <summary>
        /// Creates (add right) or replaces (edit right) the ticket sent. Number, creation, creator
        /// and links stay the server's; a ticket made from a template gets copies of its
        /// attachments.
        /// </summary>
        private int Save(object sent, AcmpGuid id, AcmpGuid templateId, SicsSession session)
        {
            var old = Ticket(id);
            api.Demand(session, (old == null ? RightIds.AddRights : RightIds.EditRights)[typeof(Ticket)]);
            var kept = old ?? new HdTicket { IntTicketId = data.Tickets.Max(t => t.IntTicketId ?? 0) + 1, CreationDate = DateTime.Now, Creator = Me(session), CreatorType = TTicketCreator_V1.tcACMPUser };
            var ticket = Copy<HdTicket>(sent);
            ticket.ID = IdOrNew(ticket.ID);
            (ticket.IntTicketId, ticket.CreationDate, ticket.Creator, ticket.CreatorType, ticket.LinkedTicketIds, ticket.AssetIds) = (kept.IntTicketId, kept.CreationDate, kept.Creator, kept.CreatorType, kept.LinkedTicketIds, kept.AssetIds);
            data.Tickets.Remove(old);
            data.Tickets.Add(ticket);
            if (!data.Attachments.Any(a => Same(a.ItemId, ticket.ID)))
            {
                foreach (var attachment in data.Attachments.Where(a => Same(a.ItemId, templateId)).ToList())
                {
                    var copy = Copy<TTicketAttachment_V1>(attachment);
                    (copy.Id, copy.DocumentId, copy.ItemId) = (Guid.NewGuid(), Guid.NewGuid(), ticket.ID);
                    data.Attachments.Add(copy);
                    if (files.TryGetValue(attachment.DocumentId.GetGuid(), out var content))
                    {
                        files[copy.DocumentId.GetGuid()] = content;
                    }
                }
            }
            return Saved(ticket);
        }

        private int Saved(HdTicket ticket)
        {
            // The client sends an empty requester, assignee or resubmission (or its empty date) for none.
            if (ticket.Requester?.ID?.IsNull != false)
            {
                ticket.Requester = null;
            }
            if (ticket.Assignee?.Id?.IsNull != false)
            {
                ticket.Assignee = null;
            }
            if ((ticket.Resubmission?.ExpirationDate ?? default) is var date && (date == default || date == NoDate))
            {
                (ticket.Resubmission, ticket.ScheduledForResubmission) = (null, false);
            }
            ticket.LastModified = DateTime.Now;
            api.Store.Changed(ticket.ID);
            return 0;
        }

        /// <summary>
        /// Changes a known ticket (edit right).
        /// </summary>
        private int Edit(AcmpGuid id, SicsSession session, Action<HdTicket> change)
        {
            var ticket = Ticket(id);
            if (ticket == null)
            {
                return (int)AcmpResultCode.ErrorElementNotFound;
            }
            api.Demand(session, RightIds.EditRights[typeof(Ticket)]);
            change(ticket);
            return Saved(ticket);
        }

        /// <summary>
        /// Closes the ticket and the linked tickets chosen, with the closing comment and working
        /// time when given; category, resolution and assignee when set.
        /// </summary>
        private int Close(TCloseTicketRequest_V1 request, SicsSession session)
        {
            var tickets = new[] { request.TicketId }.Concat((request.CloseLinkedTicketIds ?? new List<string>()).Select(id => (AcmpGuid)Guid.Parse(id))).Select(Ticket).ToList();
            if (tickets.Contains(null))
            {
                return (int)AcmpResultCode.ErrorElementNotFound;
            }
            foreach (var ticket in tickets)
            {
                Edit(ticket.ID, session, t =>
                {
                    t.StateId = TicketStatus.TicketClosedId;
                    t.CategoryId = request.CategoryId?.IsNull == false ? request.CategoryId : t.CategoryId;
                    t.ResolutionId = request.ResolutionId == null ? t.ResolutionId : (Guid?)request.ResolutionId is Guid resolution && resolution != Guid.Empty ? request.ResolutionId.ToString() : NoResolution;
                    t.Assignee = request.Assignee?.Id?.IsNull == false ? request.Assignee : t.Assignee;
                });
            }
            if (request.Comment != null)
            {
                request.Comment.TicketID = request.TicketId;
                SaveComment(request.Comment, session);
            }
            return request.WorkingTime == null ? 0 : SaveWorkingTime(request.TicketId, request.WorkingTime, session);
        }

        /// <summary>
        /// Moves comments, working times, costs, attachments and links of the source ticket to
        /// the target and deletes the source.
        /// </summary>
        private int Merge(AcmpGuid sourceId, AcmpGuid targetId, SicsSession session)
        {
            var source = Ticket(sourceId);
            var target = Ticket(targetId);
            if (source == null || target == null || source == target)
            {
                return (int)AcmpResultCode.ErrorElementNotFound;
            }
            api.Demand(session, RightIds.EditRights[typeof(Ticket)]);
            api.Demand(session, RightIds.DeleteRights[typeof(Ticket)]);
            data.Comments.Where(c => Same(c.TicketID, source.ID)).ToList().ForEach(c => c.TicketID = target.ID);
            data.WorkingTimes.Where(w => Same(w.TicketId, source.ID)).ToList().ForEach(w => w.TicketId = target.ID);
            data.Costs.Where(c => Same(c.TicketId, source.ID)).ToList().ForEach(c => c.TicketId = target.ID);
            data.Attachments.Where(a => Same(a.ItemId, source.ID)).ToList().ForEach(a => a.ItemId = target.ID);
            target.LinkedTicketIds.AddRange(source.LinkedTicketIds.Where(l => !Same(l, target.ID)));
            target.AssetIds.AddRange(source.AssetIds);
            data.Tickets.Remove(source);
            api.Store.Changed(source.ID);
            return Saved(target);
        }
    }
}
