using System;

namespace Garmedor.Acmp.Data
{
    public class TicketCommentInfo : AcmpData
    {
        /*
         * PreviewText is designated to hold 1000 characters +, while PreviewTextIsTruncated will return true,
         * if the length content exceeds 1000 characters.
         *
         * Content is never just formatted plain text, so it seems to be HTML in every case
         */
        public Guid TicketID { get; set; }
        /// <summary>
        /// Holds a preview of the comment content of at least 1000 characters, with the truncated
        /// flag set when the full content is longer.
        /// </summary>
        public string PreviewText { get; set; }
        public bool PreviewTextIsTruncated { get; set; }
        public ContactInfo Creator { get; set; }
        public DateTime CreationDate { get; set; }
        public bool IsExternal { get; set; }
        public bool IsPublic { get; set; }
        public bool IsVisibleForWeb { get; set; }
    }
}
