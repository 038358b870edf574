// Stands in for the management server's ticket comments, working times, costs and attachments (with their files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using static AcmpServer.PublicApi;

namespace AcmpServer.Helpdesk
{
    public partial class HelpdeskArea
    {
        private const int PreviewLength = 100;
        private Dictionary<Guid, byte[]> files;

        private string SeedFile(TTicketAttachment_V1 attachment) => Path.Combine(api.Store.Folder, "Attachments", attachment.FileName);

        private void RegisterItems()
        {
            api.Handle<TGetCommentListOfTicketRequest_V1>((request, session) => Ticket(request.TicketID) == null ? NotFound<TGetCommentListOfTicketResponse_V1>() : new TGetCommentListOfTicketResponse_V1
            {
                Comments = data.Comments.Where(c => Same(c.TicketID, request.TicketID)).OrderBy(c => c.CreationDate).Select(Preview).ToList()
            });
            api.Handle<TGetTicketCommentRequest_V2>((request, session) =>
            {
                var comment = data.Comments.FirstOrDefault(c => Same(c.ID, request.CommentId));
                return comment == null ? NotFound<TGetTicketCommentResponse_V2>() : new TGetTicketCommentResponse_V2 { Comment = WithRecipients(comment) };
            });
            api.Handle<TSaveTicketCommentRequest_V2>((request, session) =>
            {
                var result = SaveComment(request.Comment, session);
                return new TSaveTicketCommentResponse_V2 { ResultCode = result == 0 && request.WorkingTime != null ? SaveWorkingTime(request.Comment.TicketID, request.WorkingTime, session) : result };
            });
            api.Handle<TDeleteTicketCommentRequest_V1>((request, session) => new TDeleteTicketCommentResponse_V1
            {
                ResultCode = Delete(data.Comments, c => c.ID, new List<AcmpGuid> { request.CommentId }, RightIds.DeleteRights[typeof(TicketComment)], session)
            });

            api.Handle<TGetTicketWorkingTimeListRequest_V1>((request, session) => Ticket(request.TicketId) == null ? NotFound<TGetTicketWorkingTimeListResponse_V1>() : new TGetTicketWorkingTimeListResponse_V1
            {
                WorkingTimeList = data.WorkingTimes.Where(w => Same(w.TicketId, request.TicketId)).OrderBy(w => w.StartDate).Select(w => Copy<TTicketWorkingTime_V1>(w)).ToList()
            });
            api.Handle<TGetTicketWorkingTimeRequest_V1>((request, session) =>
            {
                var workingTime = data.WorkingTimes.FirstOrDefault(w => Same(w.ID, request.WorkingTimeID));
                return workingTime == null ? NotFound<TGetTicketWorkingTimeResponse_V1>() : new TGetTicketWorkingTimeResponse_V1 { WorkingTime = Copy<TTicketWorkingTime_V1>(workingTime) };
            });
            api.Handle<TSaveTicketWorkingTimeRequest_V1>((request, session) => new TSaveTicketWorkingTimeResponse_V1 { ResultCode = SaveWorkingTime(request.TicketID, request.WorkingTime, session) });
            api.Handle<TDeleteTicketWorkingTimeListRequest_V1>((request, session) => new TDeleteTicketWorkingTimeListResponse_V1
            {
                ResultCode = Delete(data.WorkingTimes, w => Same(w.TicketId, request.TicketID) ? w.ID : null, request.WorkingTimeIds, RightIds.DeleteRights[typeof(TicketWorkingTime)], session)
            });

            api.Handle<TGetTicketCostListRequest_V1>((request, session) => Ticket(request.TicketId) == null ? NotFound<TGetTicketCostListResponse_V1>() : new TGetTicketCostListResponse_V1
            {
                TicketCostList = data.Costs.Where(c => Same(c.TicketId, request.TicketId)).OrderBy(c => c.CreationDate).ToList()
            });
            api.Handle<TGetTicketCostRequest_V1>((request, session) =>
            {
                var cost = data.Costs.FirstOrDefault(c => Same(c.Id, request.TicketCostId));
                return cost == null ? NotFound<TGetTicketCostResponse_V1>() : new TGetTicketCostResponse_V1 { TicketCost = cost };
            });
            api.Handle<TSaveTicketCostsRequest_V1>((request, session) =>
            {
                var sent = request.TicketCost;
                var old = data.Costs.FirstOrDefault(c => Same(c.Id, sent.Id));
                if (Ticket(sent.TicketId) == null)
                {
                    return NotFound<TSaveTicketCostsResponse_V1>();
                }
                api.Demand(session, (old == null ? RightIds.AddRights : RightIds.EditRights)[typeof(TicketCost)]);
                (sent.Id, sent.CreationDate, sent.CreatedBy) = (IdOrNew(sent.Id), old?.CreationDate ?? DateTime.Now, old?.CreatedBy ?? Me(session));
                data.Costs.Remove(old);
                data.Costs.Add(sent);
                api.Store.Changed(sent.Id, sent.TicketId);
                return new TSaveTicketCostsResponse_V1 { Version = api.Store.Version(sent.Id) };
            });
            api.Handle<TDeleteTicketCostsRequest_V1>((request, session) => new TDeleteTicketCostsResponse_V1
            {
                ResultCode = Delete(data.Costs, c => c.Id, request.TicketCostIds, RightIds.DeleteRights[typeof(TicketCost)], session)
            });

            // Attachments belong to a ticket or a template (ItemId); the client deletes them and
            // moves their files by DocumentId. Seeded files: Data/Attachments/<FileName>.
            files = data.Attachments.Where(a => File.Exists(SeedFile(a))).ToDictionary(a => a.DocumentId.GetGuid(), a => File.ReadAllBytes(SeedFile(a)));
            api.Handle<TGetTicketAttachmentsRequest_V1>((request, session) =>
                Ticket(request.TicketID) == null && !data.Templates.Any(t => Same(t.ID, request.TicketID)) ? NotFound<TGetTicketAttachmentsResponse_V1>() : new TGetTicketAttachmentsResponse_V1
                {
                    AttachmentList = data.Attachments.Where(a => Same(a.ItemId, request.TicketID)).ToList()
                });
            api.Handle<TSaveTicketAttachmentsRequest_V1>((request, session) =>
            {
                if (Ticket(request.TicketID) == null)
                {
                    return NotFound<TSaveTicketAttachmentsResponse_V1>();
                }
                api.Demand(session, RightIds.EditRights[typeof(Ticket)]);
                foreach (var sent in request.Attachments ?? new List<TTicketAttachment_V1>())
                {
                    data.Attachments.RemoveAll(a => Same(a.Id, sent.Id));
                    (sent.ItemId, sent.ItemKind, sent.LinkedOn) = (request.TicketID, TAcmpItemKind_V1.aiHDTicket, DateTime.Now);
                    data.Attachments.Add(sent);
                }
                return new TSaveTicketAttachmentsResponse_V1();
            });
            api.Handle<TDeleteTicketAttachmentsRequest_V1>((request, session) => new TDeleteTicketAttachmentsResponse_V1
            {
                ResultCode = Delete(data.Attachments, a => a.DocumentId, request.AttachmentIds, RightIds.DeleteRights[typeof(TicketAttachment)], session)
            });
            api.Files["attachments"] = (
                id => files.TryGetValue(id, out var content) && data.Attachments.Any(a => Same(a.DocumentId, id)) ? content : null,
                (id, content) =>
                {
                    var attachment = data.Attachments.FirstOrDefault(a => Same(a.DocumentId, id));
                    if (attachment != null)
                    {
                        (files[id], attachment.FileSize) = (content, content.Length);
                    }
                    return attachment != null;
                });
        }

        /// <summary>
        /// The list entry of a comment: its text without markup, cut to PreviewLength.
        /// </summary>
        private static TTicketCommentInfo_V1 Preview(TTicketComment_V3 comment)
        {
            var text = WebUtility.HtmlDecode(Regex.Replace(comment.CommentText ?? string.Empty, "<[^>]*>", " ")).Trim();
            var info = Copy<TTicketCommentInfo_V1>(comment);
            (info.PreviewText, info.PreviewTextIsTruncated) = (text.Length > PreviewLength ? text.Substring(0, PreviewLength) : text, text.Length > PreviewLength);
            return info;
        }

        /// <summary>
        /// The comment as the server records it: a recipient field it never got holds empty text.
        /// </summary>
        private static TTicketComment_V3 WithRecipients(TTicketComment_V3 comment)
        {
            comment.ExternalMail ??= string.Empty;
            comment.ExternalRecepient ??= string.Empty;
            comment.ExternalCC ??= string.Empty;
            comment.PublicRecipient ??= string.Empty;
            comment.PublicCC ??= string.Empty;
            comment.PublicBCC ??= string.Empty;
            return comment;
        }

        /// <summary>
        /// Creates (add right) or replaces (edit right) a comment of a known ticket.
        /// </summary>
        private int SaveComment(TTicketComment_V3 sent, SicsSession session)
        {
            var comment = data.Comments.FirstOrDefault(c => Same(c.ID, sent.ID));
            if (Ticket(sent.TicketID) == null)
            {
                return (int)AcmpResultCode.ErrorElementNotFound;
            }
            api.Demand(session, (comment == null ? RightIds.AddRights : RightIds.EditRights)[typeof(TicketComment)]);
            data.Comments.Remove(comment);
            sent.ID = IdOrNew(sent.ID);
            sent.CreationDate = comment?.CreationDate ?? DateTime.Now;
            sent.Creator = comment?.Creator ?? Me(session);
            sent.AttachmentLinks ??= new List<TTicketAttachment_V1>();
            data.Comments.Add(sent);
            api.Store.Changed(sent.ID);
            return 0;
        }

        /// <summary>
        /// Creates or replaces a working time of a known ticket (edit right on the ticket).
        /// </summary>
        private int SaveWorkingTime(AcmpGuid ticketId, TTicketWorkingTime_V1 sent, SicsSession session)
        {
            if (Ticket(ticketId) == null)
            {
                return (int)AcmpResultCode.ErrorElementNotFound;
            }
            api.Demand(session, RightIds.EditRights[typeof(Ticket)]);
            var old = data.WorkingTimes.FirstOrDefault(w => Same(w.ID, sent.ID));
            data.WorkingTimes.Remove(old);
            var workingTime = Copy<HdWorkingTime>(sent);
            (workingTime.ID, workingTime.TicketId) = (IdOrNew(sent.ID), ticketId);
            workingTime.Creator = old?.Creator ?? Me(session);
            workingTime.Executor = workingTime.Executor?.ID?.IsNull == false ? workingTime.Executor : Me(session);
            data.WorkingTimes.Add(workingTime);
            api.Store.Changed(workingTime.ID);
            return 0;
        }

        /// <summary>
        /// Deletes the items with these ids (the key gives null for an item that may not be
        /// deleted this way); nothing when one of them is unknown.
        /// </summary>
        private int Delete<T>(List<T> items, Func<T, AcmpGuid> key, List<AcmpGuid> ids, Guid right, SicsSession session)
        {
            ids ??= new List<AcmpGuid>();
            var found = items.Where(i => ids.Any(id => Same(key(i), id))).ToList();
            if (ids.Count == 0 || ids.Any(id => !found.Any(i => Same(key(i), id))))
            {
                return (int)AcmpResultCode.ErrorElementNotFound;
            }
            api.Demand(session, right);
            found.ForEach(i => items.Remove(i));
            api.Store.Changed(ids.Select(id => (Guid)id).ToArray());
            return 0;
        }
    }
}
