/*
 * Wraps a TicketResubmission so that it can be passed as AcmpData.
 */
namespace Garmedor.Acmp.Data
{
    public class TicketResubmissionWrapper : AcmpData
    {
        public TicketResubmission Resubmission { get; set; }
    }
}
