/*
 * Maps a full ticket comment, with its mail addressing fields and attachment links, between the
 * public API shape and the domain TicketComment in both directions. Inbound, nullable flags and
 * the creation date collapse to their defaults, while outbound the domain values are copied
 * straight into the nullable properties. Attachments are converted element by element through
 * TicketAttachment in each direction. The ShouldSerialize methods let a serializer omit nullable
 * fields that are unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketComment_V2
    {
        /// <summary>
        /// A null source yields null. Each attachment passes through TicketAttachment before
        /// becoming TicketAttachmentInfo. A null AttachmentLinks list stays null because of the ?.
        /// operator, and an empty one becomes a new empty list. IsPlainText is not read.
        /// </summary>
        public static implicit operator TicketComment(TTicketComment_V2 right)
        {
            if (right == null) return null;

            return new TicketComment
            {
                Id = right.ID,
                TicketID = right.TicketID,
                CommentText = right.CommentText,
                CreationDate = right.CreationDate.GetValueOrDefault(),
                Creator = right.Creator,
                ExternalCC = right.ExternalCC,
                ExternalMail = right.ExternalMail,
                ExternalRecepient = right.ExternalRecepient,
                IsExternal = right.IsExternal.GetValueOrDefault(),
                IsPublic = right.IsPublic.GetValueOrDefault(),
                IsVisibleForWeb = right.IsVisibleForWeb.GetValueOrDefault(),
                PublicBCC = right.PublicBCC,
                PublicCC = right.PublicCC,
                PublicRecipient = right.PublicRecipient,
                Signature = right.Signature,
                AttachmentLinks = right.AttachmentLinks?.Select(a => (TicketAttachmentInfo)(TicketAttachment)a).ToList(),
            };
        }

        /// <summary>
        /// A null domain comment yields null. IsPlainText is never assigned here, so it keeps the
        /// bool default of false. Attachments go through TicketAttachment to become
        /// TTicketAttachment_V1.
        /// </summary>
        public static implicit operator TTicketComment_V2(TicketComment right)
        {
            if (right == null) return null;

            return new TTicketComment_V2
            {
                ID = right.Id,
                TicketID = right.TicketID,
                CommentText = right.CommentText,
                CreationDate = right.CreationDate,
                Creator = right.Creator,
                ExternalCC = right.ExternalCC,
                ExternalMail = right.ExternalMail,
                ExternalRecepient = right.ExternalRecepient,
                IsExternal = right.IsExternal,
                IsPublic = right.IsPublic,
                IsVisibleForWeb = right.IsVisibleForWeb,
                PublicBCC = right.PublicBCC,
                PublicCC = right.PublicCC,
                PublicRecipient = right.PublicRecipient,
                Signature = right.Signature,
                AttachmentLinks = right.AttachmentLinks?.Select(a => (TTicketAttachment_V1)(TicketAttachment)a).ToList()
            };
        }

        public AcmpGuid ID { get; set; }
        public AcmpGuid TicketID { get; set; }
        public TContactInfo_V1 Creator { get; set; }
        /// <summary>
        /// Unlike the flags below, this is a plain bool with no ShouldSerialize partner, so it
        /// always carries a value and defaults to false.
        /// </summary>
        public bool IsPlainText { get; set; }

        public string CommentText { get; set; }

        public DateTime? CreationDate { get; set; }

        public bool? IsExternal { get; set; }

        public string ExternalMail { get; set; }

        public string ExternalRecepient { get; set; }

        public string ExternalCC { get; set; }

        public bool? IsPublic { get; set; }

        public string PublicRecipient { get; set; }

        public string PublicCC { get; set; }

        public string PublicBCC { get; set; }

        public string Signature { get; set; }

        public bool? IsVisibleForWeb { get; set; }

        /// <summary>
        /// Each element is converted to a domain attachment through TicketAttachment by the
        /// operators above.
        /// </summary>
        public List<TTicketAttachment_V1> AttachmentLinks { get; set; }

        /// <summary>
        /// Returns false while CreationDate is null, so a serializer honouring the ShouldSerialize
        /// convention skips the property. The three flag methods below follow the same rule.
        /// </summary>
        public bool ShouldSerializeCreationDate()
        {
            return CreationDate.HasValue;
        }

        public bool ShouldSerializeIsExternal()
        {
            return IsExternal.HasValue;
        }

        public bool ShouldSerializeIsPublic()
        {
            return IsPublic.HasValue;
        }

        public bool ShouldSerializeIsVisibleForWeb()
        {
            return IsVisibleForWeb.HasValue;
        }
    }
}
