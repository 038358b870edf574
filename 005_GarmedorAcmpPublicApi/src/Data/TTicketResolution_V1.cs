/*
 * Converts a ticket resolution between the public API shape, which carries its identifier as a
 * string, and the domain TicketResolution. The literal "NO_RESOLUTION" stands for
 * TicketResolution.NoResolution in both directions, so NoResolution.Id becomes "NO_RESOLUTION" and
 * maps back to the same Id.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketResolution_V1
    {
        public static implicit operator TicketResolution(TTicketResolution_V1 right)
        {
            return new TicketResolution()
            {
                Id = right.ID == "NO_RESOLUTION" ? TicketResolution.NoResolution.Id : System.Guid.Parse(right.ID),
                Caption_de = right.Caption_DE,
                Caption_en = right.Caption_EN,
                IsDefaultResolution = right.IsDefaultResolution.GetValueOrDefault(),
                Quantifier = right.Quantifier.GetValueOrDefault(),
                IsDeleted = right.IsDeleted.GetValueOrDefault()
            };
        }

        public static implicit operator TTicketResolution_V1(TicketResolution right)
        {
            return new TTicketResolution_V1()
            {
                ID = right.Id == TicketResolution.NoResolution.Id ? "NO_RESOLUTION" : AcmpGuid.ToString(right.Id),
                Caption_DE = right.Caption_de,
                Caption_EN = right.Caption_en,
                IsDefaultResolution = right.IsDefaultResolution,
                Quantifier = right.Quantifier,
                IsDeleted = right.IsDeleted
            };
        }

        public string ID { get; set; }
        
        public int? Quantifier { get; set; }
        
        public bool? IsDeleted { get; set; }
        
        public bool? IsDefaultResolution { get; set; }

        public string Caption_EN { get; set; }

        public string Caption_DE { get; set; }
    }
}
