/*
 * Converts an asset return between TReturnAsset_V1 and Garmedor.Acmp.Data.ReturnAsset, pairing
 * AssetId with the internal Id; neither direction checks for null.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
  public class TReturnAsset_V1
  {
    public AcmpGuid AssetId { get; set; }
    public DateTime LentReturnDate { get; set; }

    public static implicit operator Garmedor.Acmp.Data.ReturnAsset( TReturnAsset_V1 right ) => new Garmedor.Acmp.Data.ReturnAsset()
    {
      Id = right.AssetId,
      LentReturnDate = right.LentReturnDate
    };
    public static implicit operator TReturnAsset_V1(Garmedor.Acmp.Data.ReturnAsset right ) => new TReturnAsset_V1()
    {
      AssetId = right.Id,
      LentReturnDate = right.LentReturnDate
    };
  }
}
