/*
 * Converts lending state between TRentalInfo_V1 and Garmedor.Acmp.Data.RentalInfo.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
  public class TRentalInfo_V1
  {
    public AcmpGuid Id { get; set; }
    public bool? IsLent { get; set; }
    public AcmpGuid LentToContactId { get; set; }
    public DateTime? LentDate { get; set; }
    public DateTime? EstimatedReturnDate { get; set; }
    public DateTime? LentReturnDate { get; set; }
    public AcmpGuid RentalId { get; set; }

    /// <summary>
    /// The input is not checked for null. A missing IsLent becomes false and each missing date
    /// becomes default(DateTime), so the internal side cannot tell an unset date from 0001-01-01.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.RentalInfo(TRentalInfo_V1 right ) => new Garmedor.Acmp.Data.RentalInfo()
    {
      Id = right.Id,
      IsLent = right.IsLent ?? false,
      EstimatedReturnDate = right.EstimatedReturnDate ?? default(DateTime),
      LentDate = right.LentDate ?? default(DateTime),
      LentReturnDate = right.LentReturnDate ?? default(DateTime),
      LentToContactId = right.LentToContactId,
      RentalId = right.RentalId
    };
    /// <summary>
    /// A null internal object gives null; otherwise the values are copied unchanged.
    /// </summary>
    public static implicit operator TRentalInfo_V1(Garmedor.Acmp.Data.RentalInfo right ) => right == null ? null : new TRentalInfo_V1()
    {
      Id = right.Id,
      IsLent = right.IsLent,
      EstimatedReturnDate = right.EstimatedReturnDate,
      LentDate = right.LentDate,
      LentReturnDate = right.LentReturnDate,
      LentToContactId = right.LentToContactId,
      RentalId = right.RentalId
    };
  }
}
