/*
 * Document record with path, file name, source, type, categories, link, size, version, storage
 * location, edit and creation stamps with their contacts, lock holder, description, tags and links
 * to items. CategoryTags starts as an empty list, while Tags and DocumentLinks have no initializer
 * and start null. DocumentSource is not nullable here, unlike on AssetDocumentLinkInfo.
 */
namespace Garmedor.Acmp.Data
{
    using System;
    using System.Collections.Generic;

    public class Document : AcmpData
    {
        public string Path { get; set; }
        public string FullPath { get; set; }
        public string Filename { get; set; }
        public DocumentSource DocumentSource { get; set; }
        public DocumentType DocumentType { get; set; }
        public List<DocumentCategory> CategoryTags { get; set; } = new List<DocumentCategory>();
        public string Link { get; set; }
        public long Size { get; set; }
        public string Version { get; set; }
        public string FileLocation { get; set; }
        public DateTime LastEditOn { get; set; }
        public ContactInfo LastEditBy { get; set; }
        public DateTime DateCreated { get; set; }
        public ContactInfo CreatedBy { get; set; }
        public string LockedByUsername { get; set; }
        public string Description { get; set; }
        public List<string> Tags { get; set; }
        public List<DocumentLinkItem> DocumentLinks { get; set; }
    }
}
