/*
 * Converts a lend request between TLendAsset_V1 and Garmedor.Acmp.Data.LendAsset, pairing RentalId
 * with the internal Id and copying the other fields unchanged.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
  public class TLendAsset_V1
  {
    public AcmpGuid AssetId { get; set; }
    public AcmpGuid RentalId { get; set; }
    public AcmpGuid LentToContactId { get; set; }
    public DateTime LentDate { get; set; }
    public DateTime? EstimatedReturnDate { get; set; }

    /// <summary>
    /// Neither direction checks for null, so converting a null object throws
    /// NullReferenceException.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.LendAsset( TLendAsset_V1 right ) => new Garmedor.Acmp.Data.LendAsset()
    {
      Id = right.RentalId,
      EstimatedReturnDate = right.EstimatedReturnDate,
      LentDate = right.LentDate,
      LentToContactId = right.LentToContactId,
      AssetId = right.AssetId
    };
    public static implicit operator TLendAsset_V1( Garmedor.Acmp.Data.LendAsset right ) => new TLendAsset_V1()
    {
      RentalId = right.Id,
      EstimatedReturnDate = right.EstimatedReturnDate,
      LentDate = right.LentDate,
      LentToContactId = right.LentToContactId,
      AssetId = right.AssetId
    };
  }
}
