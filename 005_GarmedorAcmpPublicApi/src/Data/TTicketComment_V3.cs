/*
 * Maps a ticket comment with its mail addressing fields and attachment links between the public
 * API shape and the domain TicketComment in both directions. Inbound, null flags and a null
 * creation date are flattened to defaults. Outbound, the public recipient, CC and BCC lists are
 * normalised by a local helper, and IsPlainText is set explicitly to false. Attachments are
 * converted one by one through TicketAttachment in each direction, and a null list stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketComment_V3
    {
        /// <summary>
        /// A null source yields null. A missing IsExternal, IsPublic or IsVisibleForWeb becomes
        /// false, and a missing CreationDate becomes DateTime.MinValue. IsPlainText is not read.
        /// </summary>
        public static implicit operator TicketComment(TTicketComment_V3 right)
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
        
        public static implicit operator TTicketComment_V3(TicketComment right)
        {
            if (right == null) return null;

            // Removes every space, then any leading or trailing semicolons; null and empty input
            // pass through unchanged. Example: " a; b; " becomes "a;b;" after Replace and "a;b"
            // after Trim. Inner semicolons and other whitespace such as tabs are kept.
            string FormatMailInput(string input)
            {
                if (String.IsNullOrEmpty(input))
                {
                    return input;
                }

                return input.Replace(" ", string.Empty).Trim(';');
            }
            
            return new TTicketComment_V3 
            {
                ID = right.Id,
                TicketID = right.TicketID,
                CommentText = right.CommentText,
                IsPlainText = false,
                CreationDate = right.CreationDate,
                Creator = right.Creator,
                ExternalCC = right.ExternalCC,
                ExternalMail = right.ExternalMail,
                ExternalRecepient = right.ExternalRecepient,
                IsExternal = right.IsExternal,
                IsPublic = right.IsPublic,
                IsVisibleForWeb = right.IsVisibleForWeb,
                PublicBCC = FormatMailInput(right.PublicBCC),
                PublicCC = FormatMailInput(right.PublicCC),
                PublicRecipient = FormatMailInput(right.PublicRecipient),
                Signature = right.Signature,
                AttachmentLinks = right.AttachmentLinks?.Select(a => (TTicketAttachment_V1)(TicketAttachment)a).ToList()
            };
        }
        
        public AcmpGuid ID { get; set; }
        public AcmpGuid TicketID { get; set; }
        public TContactInfo_V1 Creator { get; set; }
        public bool? IsPlainText { get; set; }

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

        public List<TTicketAttachment_V1> AttachmentLinks { get; set; }
    }
}
