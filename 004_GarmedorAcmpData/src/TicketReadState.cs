/*
 * Ticket read state; New is the zero default, and None comes last.
 */
namespace Garmedor.Acmp.Data
{
    public enum TicketReadState
    {
        New,
        Modified,
        Read,
        None
    }
}
