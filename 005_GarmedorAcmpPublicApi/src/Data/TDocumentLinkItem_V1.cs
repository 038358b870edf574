using System;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Linkable document object.
  /// </summary>
  public class TDocumentLinkItem_V1
  {
    #region Implicit operators 

    /// <summary>Performs an implicit conversion from <see cref="TDocumentLinkItem_V1" /> to <see cref="DocumentLinkItem" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator DocumentLinkItem(TDocumentLinkItem_V1 right)
    {
      // CreationDate falls back to the default value when a link is sent without a creation
      // date.
      return new DocumentLinkItem()
      {
        Id = right.Id,
        Name = right.Name,
        DocumentId = right.DocumentId,
        ItemId = right.ItemId,
        CreationDate = right.CreationDate.GetValueOrDefault(),
        Creator = right.Creator,
        ItemKind = LinkItemKindConversion.ToAssetDocumentLinkKind(right.ItemKind),
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="DocumentLinkItem" /> to <see cref="TDocumentLinkItem_V1" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TDocumentLinkItem_V1(DocumentLinkItem right)
    {
      // On the way out CreationDate is always filled in. Creator is assigned directly, which
      // relies on a conversion from the model's creator type to TContactInfo_V1.
      return new TDocumentLinkItem_V1()
      {
        Id = right.Id,
        Name = right.Name,
        DocumentId = right.DocumentId,
        ItemId = right.ItemId,
        CreationDate = right.CreationDate,
        Creator = right.Creator,
        ItemKind = LinkItemKindConversion.ToTAcmpItemKind_V1(right.ItemKind),
      };
    }
    #endregion Implicit operators 

    #region Public properties 
    /// <summary>
    /// These identifiers are passed through unchanged in both directions.
    /// </summary>
    public AcmpGuid Id { get; set; }
    public AcmpGuid DocumentId { get; set; }    
    public AcmpGuid ItemId { get; set; }
    public string Name  { get; set; }
    public DateTime? CreationDate  { get; set; }
    public TContactInfo_V1 Creator  { get; set; }
    public TAcmpItemKind_V1? ItemKind  { get; set; }
    #endregion Public properties   
  }
}
