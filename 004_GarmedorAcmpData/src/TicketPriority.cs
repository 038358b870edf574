/*
 * Localized ticket priority identified by an integer Id, unlike the Guid-keyed lookup types.
 */
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public class TicketPriority : ILocalizedObject
    {
        public int Id { get; set; }

        public string Caption_en { get; set; }

        public string Caption_de { get; set; }
    }
}
