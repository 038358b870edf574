/*
 * Maps the public contract termination-deadline kind onto the internal TerminationDeadLine enum.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data;

public static class TerminationDeadLineConversion
{
    /// <summary>
    /// Each of the four known kinds maps to its counterpart, and null or any other value falls back
    /// to EndOfContractDuration; for example, td15thOfMonth gives FifteenthOfMonth.
    /// </summary>
    public static TerminationDeadLine ToTerminationDeadLine(this TContractTerminationDeadLineKind_V1? value) =>
        value switch
        {
            TContractTerminationDeadLineKind_V1.tdEndOfMonth => TerminationDeadLine.EndOfMonth,
            TContractTerminationDeadLineKind_V1.td15thOfMonth => TerminationDeadLine.FifteenthOfMonth,
            TContractTerminationDeadLineKind_V1.tdEndOfContractDuration => TerminationDeadLine.EndOfContractDuration,
            TContractTerminationDeadLineKind_V1.tdWithoutDelay => TerminationDeadLine.WithoutDelay,
            _ => TerminationDeadLine.EndOfContractDuration
        };
}
