/*
 * Ticket template data that carries only a hot-topic flag beyond AcmpData.
 */
namespace Garmedor.Acmp.Data
{
    public class TicketTemplate : AcmpData
    {
        public bool IsHotTopic { get; set; }
    }
}
