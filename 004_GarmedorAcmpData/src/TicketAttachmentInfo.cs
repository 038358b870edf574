/*
 * Describes one attachment link: the document, the item it is attached to and that item's
 * LinkItemKind, plus file name, size, description, link time and web visibility.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class TicketAttachmentInfo : AcmpData
    {
        public Guid DocumentId { get; set; }
        public Guid ItemId { get; set; }
        public string ContentId { get; set; }
        public LinkItemKind ItemKind { get; set; }
        public string FileName { get; set; }
        public int FileSize { get; set; }
        public string Description { get; set; }
        public DateTime LinkedOn { get; set; }
        public bool IsVisibleForWeb { get; set; }
    }
}
