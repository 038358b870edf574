/*
 * Converts ticket read states in both directions between the internal TicketReadState enum and the
 * public nullable TTicketReadState_V1.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data;

public static class TicketReadStateConversion
{
    /// <summary>
    /// Unknown internal values give null rather than trsNone.
    /// </summary>
    public static TTicketReadState_V1? ToTTicketReadState_V1(this TicketReadState value) =>
        value switch
        {
            TicketReadState.New => TTicketReadState_V1.trsNew,
            TicketReadState.Modified => TTicketReadState_V1.trsModified,
            TicketReadState.Read => TTicketReadState_V1.trsRead,
            TicketReadState.None => TTicketReadState_V1.trsNone,
            _ => null
        };

    /// <summary>
    /// Null or unknown public values become None, the same result as trsNone.
    /// </summary>
    public static TicketReadState ToTicketReadState(this TTicketReadState_V1? value) =>
        value switch
        {
            TTicketReadState_V1.trsNew => TicketReadState.New,
            TTicketReadState_V1.trsModified => TicketReadState.Modified,
            TTicketReadState_V1.trsRead => TicketReadState.Read,
            TTicketReadState_V1.trsNone => TicketReadState.None,
            _ => TicketReadState.None
        };
}
