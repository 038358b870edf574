using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Wraps a CustomFieldValue for external use by using the REST api.
  /// </summary>
  public class TCustomFieldValue_V1
  {
    #region Implicit operators 
    /// <summary>Performs an implicit conversion from <see cref="TCustomFieldValue_V1"/> to <see cref="CustomFieldValue"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator CustomFieldValue(TCustomFieldValue_V1 right)
    {
      // Both fields are copied unchanged in each direction, so a round trip keeps FieldId and
      // Value as they were. Value stays a plain string whatever the field type.
      return new CustomFieldValue
      {
        FieldId = right.FieldId,
        Value   = right.Value,
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="CustomFieldValue"/> to <see cref="TCustomFieldValue_V1"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TCustomFieldValue_V1(CustomFieldValue right)
    {
      return new TCustomFieldValue_V1
      {
        FieldId = right.FieldId,
        Value   = right.Value,
      };
    }
    #endregion Implicit operators 

    #region Public properties   
    public AcmpGuid FieldId { get; set; }
    public string Value  { get; set; }
    #endregion Public properties   

    #region Ctor 
    public TCustomFieldValue_V1() {}
    #endregion Ctor 
  }
}
