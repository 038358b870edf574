/*
 * Converts a ticket attachment between TTicketAttachment_V1 and the internal C.TicketAttachment,
 * translating ItemKind through LinkItemKindConversion. On the way in, the description loses a
 * leading embedded-image marker. On the way out, the description is copied unchanged, so the
 * marker is not put back. Neither direction checks its input for null.
 */
using C = Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data {

    public class TTicketAttachment_V1 {
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public AcmpGuid DocumentId { get; set; }
        public AcmpGuid ItemId { get; set; }
        public string ContentId { get; set; }
        public TAcmpItemKind_V1 ItemKind { get; set; }
        public string FileName { get; set; }
        public int FileSize { get; set; }
        public string Description { get; set; }
        public System.DateTime LinkedOn { get; set; }
        public bool IsVisibleForWeb { get; set; }

        /// <summary>
        /// This prefix is matched case-insensitively at the start of an incoming Description.
        /// </summary>
        private const string EmbeddedImageDescription = "Embedded Image";
        public static implicit
        operator C.TicketAttachment( TTicketAttachment_V1 other ) {
            var result = new C.TicketAttachment() {
                                                      Id = other.Id,
                                                      Name = other.Name,
                                                      DocumentId = other.DocumentId,
                                                      ItemId = other.ItemId,
                                                      ContentId = other.ContentId,
                                                      ItemKind = LinkItemKindConversion.ToAssetDocumentLinkKind(other.ItemKind),
                                                      FileName = other.FileName,
                                                      FileSize = other.FileSize,
                                                      Description = other.Description,
                                                      LinkedOn = other.LinkedOn,
                                                      IsVisibleForWeb = other.IsVisibleForWeb
                                                  };
            // Example: "embedded image\n\nLogo" matches despite its case, drops its 14-character
            // prefix to become "\n\nLogo", and then loses the newlines to give "Logo".
            if( result.Description != null && result.Description.StartsWith( EmbeddedImageDescription ,System.StringComparison.OrdinalIgnoreCase )) {
                // Only '\n' is trimmed, so "\r\nLogo" after the prefix keeps its carriage return
                // and newline. A description equal to the prefix becomes empty.
                result.Description = result.Description.Substring( EmbeddedImageDescription.Length ).TrimStart('\n');
            }
            return result;
        }
        public static implicit
        operator TTicketAttachment_V1( C.TicketAttachment other ) {
            // The kind conversion's result is unwrapped with .Value, so this throws
            // InvalidOperationException when that conversion yields no value.
            return new TTicketAttachment_V1() {
                                                  Id = other.Id,
                                                  Name = other.Name,
                                                  DocumentId = other.DocumentId,
                                                  ItemId = other.ItemId,
                                                  ContentId = other.ContentId,
                                                  ItemKind = LinkItemKindConversion.ToTAcmpItemKind_V1(other.ItemKind).Value,
                                                  FileName = other.FileName,
                                                  FileSize = other.FileSize,
                                                  Description = other.Description,
                                                  LinkedOn = other.LinkedOn,
                                                  IsVisibleForWeb = other.IsVisibleForWeb
                                              };
        }

    }
}
