/*
 * Escalation levels; None is 0, and LevelOne to LevelFive follow as 1 to 5.
 */
namespace Garmedor.Acmp.Data
{
    public enum TicketEscalationStatus
    {
        None = 0,
        LevelOne,
        LevelTwo,
        LevelThree,
        LevelFour,
        LevelFive
    }
}
