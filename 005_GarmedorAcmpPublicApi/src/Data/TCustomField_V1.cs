using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Wraps a CustomField for external use by using the REST api.
  /// </summary>
  [Serializable]
  public class TCustomField_V1
  {
    #region Implicit operators 
    /// <summary>Performs an implicit conversion from <see cref="TCustomField_V1"/> to <see cref="CustomField"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator CustomField(TCustomField_V1 right)
    {
      // Omitted limits fall back to the widest setting. For example, no MaxLength gives
      // int.MaxValue, and no range gives double.MinValue to double.MaxValue. QueryBases is
      // enumerated without a null check, so omitting it throws.
      return new CustomField
      {
        Caption_de        = right.Caption_DE,
        Caption_en        = right.Caption_EN,
        DecimalPlaces     = right.DecimalPlaces ?? 0,
        FieldHeight       = right.FieldHeight ?? 0,
        HasRange          = right.HasRange ?? false,
        Id                = right.Id,
        InputMethod       = InputMethodConversion.ToInputMethod(right.InputMethod),
        MaxLength         = right.MaxLength ?? int.MaxValue,
        ParentId          = right.ParentId,
        Path              = right.Path,
        QueryBases        = right.QueryBases.Select(x =>  QueryBaseConversion.ToQueryBase(x)).ToArray(),
        RangeMax          = right.RangeMax ?? double.MaxValue,
        RangeMin          = right.RangeMin ?? double.MinValue,
        SelectableValues  = right.SelectableValues,
        IsMultiField      = right.IsMultiField ?? false
      };
    }
    #endregion Implicit operators 

    #region Public properties   
    /// <summary>
    /// The caption properties are mapped by language across different casing, so Caption_DE goes to
    /// Caption_de and Caption_EN goes to Caption_en.
    /// </summary>
    public AcmpGuid Id { get; set; }

    public string Caption_EN { get; set; }
    public string Caption_DE { get; set; }
    public AcmpGuid ParentId { get; set; }
    public string Path { get; set; }
    
    /// <summary>
    /// Info about the data types of custom fields.
    /// </summary>
    [XmlArrayItem("option")]
    public List<TQueryBase_V1> QueryBases { get; set; }
    
    /// <summary>
    /// Gibt die Darstellung des Eingabefelds im CustomField-Dialog an.
    /// </summary>
    public TCustomFieldInputMethod_V1? InputMethod { get; set; }

    /// <summary>
    /// Root-Feld: Maximale Länge des CustomFields - (von 0 bis 2147483647)
    /// </summary>
    public int? MaxLength { get; set; }

    /// <summary>
    /// Root-Feld: Anzahl der Zeilen in einem Textfeld
    /// </summary>
    public int? FieldHeight { get; set; }

    /// <summary>
    /// Root-Feld: Anzahl der Nachkommastellen für Zahlen
    /// </summary>
    public int? DecimalPlaces { get; set; }

    /// <summary>
    /// Root-Feld: ob ein Zahlenbereich verwendet werden soll
    /// </summary>
    public bool? HasRange { get; set; }

    /// <summary>
    /// Root-Feld: Mindest-Zahlenwert
    /// </summary>
    public double? RangeMin { get; set; }

    /// <summary>
    /// Root-Feld: Höchst-Zahlenwert
    /// </summary>
    public double? RangeMax { get; set; }
    
    /// <summary>
    /// Root-Feld: Trennzeichen-getrennte Liste an gültigen Werten - Delimiter ist Platzhalter("|-|")
    /// </summary>
    public string SelectableValues { get; set; }

    /// <summary>
    /// Root-Feld: true, wenn z.B. multiple Felder geb. werden soll. Root-Feld mit gesetztem Join-Pfad automatisch LinkField.
    /// </summary>
    public bool? IsMultiField { get; set; }
    #endregion Public properties  

    #region Ctor 
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor, which this one provides.
    /// </summary>
    public TCustomField_V1() {}
    #endregion Ctor 
  }
}
