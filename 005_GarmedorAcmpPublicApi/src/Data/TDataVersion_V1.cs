using System;
using Garmedor.Acmp.Data;
// ReSharper disable InconsistentNaming

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// DataVersion Information about a server data object, which is stored in the database.
  /// A data version is used to proof, that a data object is not already modified and saved to the database,
  /// before all parallel changes are saved and the modified data object has updated the database already.
  /// To prevent saving a data object in a wrong version, there are "updates" and "conflicts".
  /// 
  /// It is possible that on modifies the database, it happens an concurrency conflict, because the data within this
  /// instance may not be up to date anymore. 
  /// </summary>
  public class TDataVersion_V1
  {
    #region Implicit operators 
    /// <summary>Performs an implicit conversion from <see cref="TDataVersion_V1"/> to <see cref="DataVersion"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator DataVersion(TDataVersion_V1 right)
    {
      // Key and Version travel together. Changing either one during conversion would make the
      // version check run against the wrong object or revision.
      return new DataVersion
      {
        Key = right.Key,
        Version = right.Version,
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="DataVersion"/> to <see cref="TDataVersion_V1"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TDataVersion_V1(DataVersion right)
    {
      // Both values are copied unchanged, so the version a caller sends back is exactly the one
      // the server issued.
      return new TDataVersion_V1
      {
        Key      = right.Key,
        Version  = right.Version,
      };
    }
    #endregion Implicit operators 

    #region Public properties   
    /// <summary>
    /// Key for identifying the data object in the database.
    /// </summary>
    public AcmpGuid Key { get; set; }

    /// <summary>
    /// Version of the data object in the database.
    /// In case of a modification, the data version has also to be delivered, to define
    /// the version, that has to be updated.
    /// </summary>
    public AcmpGuid Version { get; set; }
    #endregion Public properties  

    #region Ctor 
    /// <summary>
    /// The empty constructor lets object initializers and deserializers build this type.
    /// </summary>
    public TDataVersion_V1()
    {
    }
    #endregion Ctor 
  }
}
