/*
 * Carries a document record across the public API boundary by converting implicitly between
 * TDocument_V1 and the internal Garmedor.Acmp.Data.Document. Source and category values pass
 * through DocumentSourceConversion and DocumentCategoryConversion, and link items pass through
 * their own implicit operators. FolderId pairs with the internal ParentId. The inward conversion
 * tolerates missing lists and values, but the outward conversion needs the internal lists to be
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data {
    public class TDocument_V1 {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public AcmpGuid FolderId { get; set; }
        public string Path { get; set; }
        public string FullPath { get; set; }
        public string Filename { get; set; }
        public TDocumentSource_V1? DocumentSource { get; set; }
        /// <summary>
        /// Only the outward conversion fills this, from the Id of the internal document's type
        /// through a null-conditional read, so a document without a type does not throw here. The
        /// inward conversion never reads it.
        /// </summary>
        public AcmpGuid DocumentType { get; set; }
        public string Link { get; set; }
        public long? Size { get; set; }
        public string Version { get; set; }
        public string FileLocation { get; set; }
        public DateTime? LastEditOn { get; set; }
        public TContactInfo_V1 LastEditBy { get; set; }
        public DateTime? DateCreated { get; set; }
        public TContactInfo_V1 CreatedBy { get; set; }
        public string LockedByUsername { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// With XmlSerializer, each category element inside this array is written and read under
        /// the name "option".
        /// </summary>
        [XmlArrayItem("option")]
        public List<TDocumentCategory_V1> CategoryTags { get; set; }
        /// <summary>
        /// Both conversions assign this list by reference, so the API object and the internal
        /// document share one Tags list instance.
        /// </summary>
        public List<string> Tags { get; set; }
        public List<TDocumentLinkItem_V1> DocumentLinks { get; set; }
        /// <summary>
        /// Reads DocumentSource through .Value, so it must not be null; a missing size or date
        /// becomes 0 or the default date, missing category or link lists become empty ones.
        /// DocumentType is not carried inward.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.Document(TDocument_V1 right) { return new Garmedor.Acmp.Data.Document() { Id = right.Id, Name = right.Name, ParentId = right.FolderId, Path = right.Path, FullPath = right.FullPath, Filename = right.Filename, DocumentSource = DocumentSourceConversion.ToDocumentSource(right.DocumentSource.Value), Link = right.Link, Size = right.Size ?? 0, Version = right.Version, FileLocation = right.FileLocation, LastEditOn = right.LastEditOn ?? default, LastEditBy = right.LastEditBy, DateCreated = right.DateCreated ?? default, CreatedBy =right.CreatedBy, LockedByUsername = right.LockedByUsername, Description = right.Description, CategoryTags = (right.CategoryTags ?? new List<TDocumentCategory_V1>()).Select(ct => DocumentCategoryConversion.ToDocumentCategory(ct)).ToList(), Tags = right.Tags, DocumentLinks = (right.DocumentLinks ?? new List<TDocumentLinkItem_V1>()).Select(dli => (Garmedor.Acmp.Data.DocumentLinkItem)dli).ToList() }; }
        /// <summary>
        /// CategoryTags and DocumentLinks of the internal document are enumerated without a null
        /// check, so a null in either one throws, while an empty list gives an empty list. Size and
        /// the dates are copied as nullable values, whereas the inward conversion turns missing
        /// ones into 0 or the default date.
        /// </summary>
        public static implicit operator TDocument_V1(Garmedor.Acmp.Data.Document right) { return new TDocument_V1() { Id = right.Id, Name = right.Name, FolderId = right.ParentId, Path = right.Path, FullPath = right.FullPath, Filename = right.Filename, DocumentSource = DocumentSourceConversion.ToTDocumentSource_V1(right.DocumentSource), DocumentType = right.DocumentType?.Id, Link = right.Link, Size = right.Size, Version = right.Version, FileLocation = right.FileLocation, LastEditOn = right.LastEditOn, LastEditBy = right.LastEditBy, DateCreated = right.DateCreated, CreatedBy = right.CreatedBy, LockedByUsername = right.LockedByUsername, Description = right.Description, CategoryTags = right.CategoryTags.Select(ct => DocumentCategoryConversion.ToTDocumentCategory_V1(ct)).ToList(), Tags = right.Tags, DocumentLinks = right.DocumentLinks.Select(dli => (TDocumentLinkItem_V1)dli).ToList() }; }
    }
}
