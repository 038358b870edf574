/*
 * Converts a ticket priority between the public API shape, where the numeric priority is nullable,
 * and the domain TicketPriority, whose Id holds that number. Both captions are copied across.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketPriority_V1
    {
        public static implicit operator TicketPriority(TTicketPriority_V1 right)
        {
            // A missing Priority becomes Id 0.
            return new TicketPriority()
            {
                Id = right.Priority.GetValueOrDefault(),
                Caption_de = right.Caption_DE,
                Caption_en = right.Caption_EN,
            };
        }

        public static implicit operator TTicketPriority_V1(TicketPriority right)
        {
            return new TTicketPriority_V1()
            {
                Priority = right.Id,
                Caption_DE = right.Caption_de,
                Caption_EN = right.Caption_en,
            };
        }

        /// <summary>
        /// Receives the domain Id, and is read back into Id on the way in.
        /// </summary>
        public int? Priority { get; set; }
        public string Caption_EN { get; set; }
        public string Caption_DE { get; set; }
    }
}
