/*
 * Converts a ticket escalation between the public API shape, where the level is a plain integer,
 * and the domain TicketEscalation. EscalationLevelConversion maps the level to and from the
 * domain's value.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketEscalation_V1
    {
        /// <summary>
        /// Yields null when Id reports IsNull, so an escalation sent without an identifier becomes
        /// no escalation at all.
        /// </summary>
        public static implicit operator TicketEscalation(TTicketEscalation_V1 right)
        {
            if (!right.Id.IsNull)
            {
                return new TicketEscalation()
                {
                    Id = right.Id,
                    Level = EscalationLevelConversion.ToTicketEscalationStatus(right.Level),
                    Name = right.Name,
                };
            }
            return null;
        }

        /// <summary>
        /// A null domain escalation yields null. Otherwise the level is turned back into its
        /// integer.
        /// </summary>
        public static implicit operator TTicketEscalation_V1(TicketEscalation right)
        {
            if (right != null)
            {
                return new TTicketEscalation_V1()
                {
                    Id = right.Id,
                    Level = EscalationLevelConversion.ToEscalationInteger(right.Level),
                    Name = right.Name,
                };
            }
            return null;
        }
        
        public AcmpGuid Id { get; set; }
        public string Name { get; set; }
        public int Level { get; set; }
    }
}
