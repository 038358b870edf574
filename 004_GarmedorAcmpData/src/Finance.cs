/*
 * Purchase and upkeep figures for an asset: acquisition kind, costs, price, rate, recovery value,
 * periods, purchase and warranty dates, and a response time. Each figure is nullable, so an unset
 * value differs from zero, and ResponseTimeKind starts as Days.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class Finance
    {
        public AcquisitionKind AcquisitionKind { get; set; }
        public double? AdditionalCosts { get; set; }
        public int? DepreciationPeriod { get; set; }
        public int? Duration { get; set; }
        public double? ExtensionCost { get; set; }
        public double? Price { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public double? Rate { get; set; }
        public double? RecoveryValue { get; set; }
        public int? ResponseTime { get; set; }
        public DateTime? WarrantyUntil { get; set; }

        public ResponseTimeKind ResponseTimeKind { get; set; } = ResponseTimeKind.Days;
    }
}
