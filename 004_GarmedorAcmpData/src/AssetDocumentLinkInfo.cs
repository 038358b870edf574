/*
 * Link between a document and an item, holding both ids, the item kind, the file name and size,
 * and a document source that may be null.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class AssetDocumentLinkInfo : AcmpData
    {
        public Guid DocumentId { get; set; }
        public Guid ItemId { get; set; }
        public LinkItemKind ItemKind { get; set; }
        public string FileName { get; set; }
        public long FileSize { get; set; }
        public DocumentSource? DocumentSource { get; set; }
        public string Description { get; set; }
    }
}
