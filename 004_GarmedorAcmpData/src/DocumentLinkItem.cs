/*
 * Link from a document to an item, with both ids, the item kind, and when and by whom the link was
 * created.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class DocumentLinkItem : AcmpData
    {
        public Guid DocumentId { get; set; }
        public Guid ItemId { get; set; }
        public DateTime CreationDate { get; set; }
        public ContactInfo Creator { get; set; }
        public LinkItemKind ItemKind { get; set; }
    }
}
