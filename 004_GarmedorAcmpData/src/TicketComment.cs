using System.Collections.Generic;

namespace Garmedor.Acmp.Data
{
    public class TicketComment : TicketCommentInfo
    {
        /*
         * Content seems always to be HTML
         */
        public string CommentText { get; set; }
        public string ExternalMail { get; set; }
        public string ExternalRecepient { get; set; }
        public string ExternalCC { get; set; }
        public string PublicRecipient { get; set; }
        public string PublicCC { get; set; }
        public string PublicBCC { get; set; }
        public string Signature { get; set; }

        // inofficial API for the Desktop Agent (ReadWrite for attachments, ReadOnly for working time / costs)
        public List<TicketAttachmentInfo> AttachmentLinks { get; set; }
        /// <summary>
        /// The working time is filled on reads only.
        /// </summary>
        public TicketWorkingTime WorkingTime { get; set; }
        public List<TicketAttachmentInfo> NewTicketAttachments { get; set; }
    }
}
