/*
 * Converts a ticket state between the domain TicketStatus and the public API shape, copying the
 * identifier, both captions and the ordering value. StateOrder is nullable on the API side, so it
 * can be left out when serialising and falls back to 0 when converted in.
 */
using System.Collections.Generic;

using Garmedor.Acmp;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketState_V1
    {
        public static implicit operator TTicketState_V1(TicketStatus right)
        {
            return new TTicketState_V1()
            {
                Id = right.Id,
                Caption_de = right.Caption_de,
                Caption_en = right.Caption_en,
                StateOrder = right.StateOrder,
            };
        }

        public static implicit operator TicketStatus(TTicketState_V1 right)
        {
            // Yields null when Id reports IsNull, so a state sent without an identifier maps to no
            // status.
            if (!right.Id.IsNull)
            {
                return new TicketStatus
                {
                    Id = right.Id,
                    Caption_de = right.Caption_de,
                    Caption_en = right.Caption_en,
                    StateOrder = right.StateOrder.GetValueOrDefault(),
                };
            }
            return null;
        }
        
        public AcmpGuid Id { get; set; }
        public string Caption_de { get; set; }
        public string Caption_en { get; set; }
        public int? StateOrder { get; set; }

        /// <summary>
        /// Returns false while StateOrder is null, letting a serializer that honours the
        /// ShouldSerialize convention skip it.
        /// </summary>
        public bool ShouldSerializeStateOrder()
        {
            return StateOrder.HasValue;
        }
    }
}
