/*
 * When a termination takes effect: month end, the fifteenth, end of duration, or immediately.
 */
namespace Garmedor.Acmp.Data
{
    public enum TerminationDeadLine
    {
        EndOfMonth,
        FifteenthOfMonth,
        EndOfContractDuration,
        WithoutDelay
    }
}
