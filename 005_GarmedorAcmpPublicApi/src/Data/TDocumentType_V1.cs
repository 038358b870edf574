using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// This type carries a document type's id and captions in both languages, and both conversions
  /// copy all three fields unchanged.
  /// </summary>
  public class TDocumentType_V1
  {
    #region Implicit operators 

    /// <summary>Performs an implicit conversion from <see cref="TDocumentType_V1"/> to <see cref="DocumentType"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator DocumentType(TDocumentType_V1 right)
    {
      // The captions are copied per language without fallback, so a missing caption stays null.
      return new DocumentType
      {
        Id = right.Id,
        Caption_en = right.Caption_en,
        Caption_de = right.Caption_de,
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="DocumentType"/> to <see cref="TDocumentType_V1"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TDocumentType_V1(DocumentType right)
    {
      return new TDocumentType_V1
      {
        Id = right.Id,
        Caption_en = right.Caption_en,
        Caption_de = right.Caption_de,
      };
    }

    #endregion Implicit operators 

    #region Public properties     
    public AcmpGuid Id { get; set; }
    public string Caption_en { get; set; }
    public string Caption_de { get; set; }
    #endregion Public properties   

    #region CTor 
    /// <summary>
    /// The empty constructor lets object initializers and deserializers build this type.
    /// </summary>
    public TDocumentType_V1() {}
    #endregion CTor 
  }
}
