/*
 * Converts a business impact between the public API shape and the domain BusinessImpact, copying
 * the identifier and the German and English captions. The caption property names differ only in
 * the case of their language suffix.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketImpact_V1
    {
        public static implicit operator BusinessImpact(TTicketImpact_V1 right)
        {
            return new BusinessImpact()
            {
                Id = right.Id,
                Caption_de = right.Caption_DE,
                Caption_en = right.Caption_EN,
            };
        }

        public static implicit operator TTicketImpact_V1(BusinessImpact right)
        {
            return new TTicketImpact_V1()
            {
                Id = right.Id,
                Caption_DE = right.Caption_de,
                Caption_EN = right.Caption_en,
            };
        }
        
        /// <summary>
        /// Caption_EN and Caption_DE pair with the domain's Caption_en and Caption_de.
        /// </summary>
        public AcmpGuid Id { get; set; }
        public string Caption_EN { get; set; }
        public string Caption_DE { get; set; }
    }
}
