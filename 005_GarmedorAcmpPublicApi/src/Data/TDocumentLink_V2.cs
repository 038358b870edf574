using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Access to link objects between acmp objects (document to asset/contract).
  /// </summary>
  public class TDocumentLink_V2
  {
    #region Implicit operators 
    /// <summary>
    /// DocumentSource is only converted when it is set; otherwise it stays unset
    /// on the model. ParentId is always cleared.
    /// </summary>
    public static implicit operator AssetDocumentLink(TDocumentLink_V2 right)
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
        DocumentSource = right.DocumentSource.HasValue ? DocumentSourceConversion.ToDocumentSource(right.DocumentSource.Value) : null,
        ParentId = null,
        Description = right.LinkDescription,
      };
    }

    /// <summary>
    /// This also reads DocumentSource.Value on the model, so a model link that has no source throws
    /// during the conversion.
    /// </summary>
    public static implicit operator TDocumentLink_V2(AssetDocumentLink right)
    {
      return new TDocumentLink_V2
      {
        DocumentId = right.DocumentId,
        FileName = right.FileName,
        FileSize = right.FileSize,
        Id = right.Id,
        ItemId = right.ItemId,
        ItemKind = LinkItemKindConversion.ToTAcmpItemKind_V1(right.ItemKind),
        Name = right.Name,
        DocumentSource = DocumentSourceConversion.ToTDocumentSource_V1(right.DocumentSource.Value),
        LinkDescription = right.Description,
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
    /// Gets or sets the kind of the link item in the document link.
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

    /// <summary>
    /// Gets or sets the document source. When null, the source stays unset on the model.
    /// </summary>
    public TDocumentSource_V1? DocumentSource { get; set; }

    /// <summary>
    /// Gets or sets the link description.
    /// </summary>
    public string LinkDescription { get; set; }
  }
}
