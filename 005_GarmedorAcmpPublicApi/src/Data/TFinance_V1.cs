/*
 * Converts finance data between TFinance_V1 and Garmedor.Acmp.Data.Finance, and both directions
 * turn a null input into null. A missing number becomes 0 in either direction, and the acquisition
 * and response-time kinds go through their conversion helpers. The two plain DateTime fields use
 * default(DateTime) to mean "no date", so a null internal date survives a round trip.
 */
using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Data
{
  public class TFinance_V1
  {
    public TAcquisitionKind_V1? AcquisitionKind { get; set; }
    public double? AdditionalCosts { get; set; }
    public int? DepreciationPeriod { get; set; }
    public int? Duration { get; set; }
    public double? ExtensionCost { get; set; }
    public double? Price { get; set; }
    /// <summary>
    /// This is not nullable, so default(DateTime), 1 January 0001, stands for an unset date;
    /// WarrantyUntil works the same way.
    /// </summary>
    public DateTime PurchaseDate { get; set; }
    public double? Rate { get; set; }
    public double? RecoveryValue { get; set; }
    public int? ResponseTime { get; set; }
    public TResponseTimeKind_V1? ResponseTimeKind { get; set; }
    public DateTime WarrantyUntil { get; set; }

    /// <summary>
    /// Example: a PurchaseDate left at default(DateTime) arrives internally as null, while a null
    /// Price arrives as 0.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.Finance( TFinance_V1 right ) => right == null ? null : new Garmedor.Acmp.Data.Finance()
    {
      AcquisitionKind = AcquisitionKindConversion.ToAcquisitionKind( right.AcquisitionKind ),
      AdditionalCosts = right.AdditionalCosts ?? 0,
      DepreciationPeriod = right.DepreciationPeriod ?? 0,
      Duration = right.Duration ?? 0,
      ExtensionCost = right.ExtensionCost ?? 0,
      Price = right.Price ?? 0,
      PurchaseDate = right.PurchaseDate == default( DateTime ) ? ( DateTime? )null : right.PurchaseDate,
      Rate = right.Rate ?? 0,
      RecoveryValue = right.RecoveryValue ?? 0,
      ResponseTime = right.ResponseTime ?? 0,
      ResponseTimeKind = ResponseTimeKindConversion.ToResponseTimeKind( right.ResponseTimeKind ),
      WarrantyUntil = right.WarrantyUntil == default( DateTime ) ? ( DateTime? )null : right.WarrantyUntil
    };
    /// <summary>
    /// GetValueOrDefault turns a null internal date into default(DateTime). For example, a null
    /// WarrantyUntil goes out as 0001-01-01, and the inward conversion maps that back to null.
    /// </summary>
    public static implicit operator TFinance_V1( Garmedor.Acmp.Data.Finance right ) => right == null ? null : new TFinance_V1()
    {
      AcquisitionKind = AcquisitionKindConversion.ToTAcquisitionKind_V1( right.AcquisitionKind ),
      AdditionalCosts = right.AdditionalCosts ?? 0,
      DepreciationPeriod = right.DepreciationPeriod ?? 0,
      Duration = right.Duration ?? 0,
      ExtensionCost = right.ExtensionCost ?? 0,
      Price = right.Price ?? 0,
      PurchaseDate = right.PurchaseDate.GetValueOrDefault(),
      Rate = right.Rate ?? 0,
      RecoveryValue = right.RecoveryValue ?? 0,
      ResponseTime = right.ResponseTime ?? 0,
      ResponseTimeKind = ResponseTimeKindConversion.ToTResponseTimeKind_V1( right.ResponseTimeKind ),
      WarrantyUntil = right.WarrantyUntil.GetValueOrDefault()
    };
  }
}
