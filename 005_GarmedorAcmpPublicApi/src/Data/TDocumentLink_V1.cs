using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Access to link objects between acmp objects (document to asset/contract).
  /// </summary>
  public class TDocumentLink_V1
  {
    #region Implicit operators 
    /// <summary>
    /// A missing FileSize becomes 0. ParentId is always cleared, whatever the caller sent or the
    /// link held.
    /// </summary>
    public static implicit operator AssetDocumentLink(TDocumentLink_V1 right)
    {
      return new AssetDocumentLink
      {
        DocumentId = right.DocumentId,
        FileName = right.FileName,
        FileSize = right.FileSize ?? 0,
        Id = right.Id,
        ItemId = right.ItemId,
        ItemKind = LinkItemKindConversion.ToAssetDocumentLinkKind(right.ItemKind),
        Name = right.Name,
        ParentId = null,
      };
    }

    /// <summary>
    /// The model has no nullable FileSize here, so outgoing links always carry a size, even if it
    /// is 0.
    /// </summary>
    public static implicit operator TDocumentLink_V1(AssetDocumentLink right)
    {
      return new TDocumentLink_V1
      {
        DocumentId = right.DocumentId,
        FileName = right.FileName,
        FileSize = right.FileSize,
        Id = right.Id,
        ItemId = right.ItemId,
        ItemKind = LinkItemKindConversion.ToTAcmpItemKind_V1(right.ItemKind),
        Name = right.Name,
      };
    }
    #endregion Implicit operators 

    /// <summary>
    /// Gets or sets the link identifier.
    /// </summary>
    /// <remarks>
    /// Leave this field empty when you want to create x new
    /// links between a document and a link item. ACMP
    /// will then create valid GUIDs on the server.
    /// </remarks>
    public AcmpGuid Id { get; set; }

    /// <summary>
    /// Gets or sets the link name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the document in the document link.
    /// </summary>
    public AcmpGuid DocumentId { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the link item in the document link.
    /// </summary>
    public AcmpGuid ItemId { get; set; }

    /// <summary>
    /// ItemKind is nullable, so the conversion helper decides what an omitted kind maps to.
    /// </summary>
    public TAcmpItemKind_V1? ItemKind { get; set; }

    /// <summary>
    /// Gets or sets the filename of the file in the document storage of the
    /// document link.
    /// </summary>
    /// <remarks>
    /// Ignored when <see cref="M:RestAPI.Helper.AcmpApiV1.UpdateDocumentLink(RestAPI.Data.DocumentLink"/> is used.
    /// </remarks>
    public string FileName { get; set; }

    /// <summary>
    /// Gets or sets the size of the file in the document storage of the
    /// document link (in bytes).
    /// </summary>
    /// <remarks>
    /// Ignored when <see cref="M:RestAPI.Helper.AcmpApiV1.UpdateDocumentLink(RestAPI.Data.DocumentLink"/> is used.
    /// </remarks>
    public long? FileSize { get; set; }
  }
}
