/*
 * Converts due status between the internal enum and the public V1 enum. Whenever a value can't be
 * mapped, it falls back to Pending instead of throwing.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public static class DueStatusConversion
    {
        public static TDueStatus_V1 ToTDueStatus_V1(this Garmedor.Acmp.Data.DueStatus value)
        {
            switch (value)
            {
                case Garmedor.Acmp.Data.DueStatus.Pending:
                    return TDueStatus_V1.Pending;
                case Garmedor.Acmp.Data.DueStatus.ReachedAndVariablesResolved:
                    return TDueStatus_V1.ReachedAndVariablesResolved;
                case Garmedor.Acmp.Data.DueStatus.ReachedButVariablesUnresolved:
                    return TDueStatus_V1.ReachedButVariablesUnresolved;
                // An undefined internal value, such as an out-of-range integer cast to the enum,
                // reaches clients as Pending.
                default:
                    return TDueStatus_V1.Pending;
            }
        }
        public static Garmedor.Acmp.Data.DueStatus ToDueStatus(this TDueStatus_V1? value)
        {
            // The inbound parameter is nullable, so a client that leaves out the status also gets
            // Pending. The switch then handles the non-null value.
            if (value == null) return Garmedor.Acmp.Data.DueStatus.Pending;

            switch (value)
            {
                case TDueStatus_V1.Pending:
                    return Garmedor.Acmp.Data.DueStatus.Pending;
                case TDueStatus_V1.ReachedAndVariablesResolved:
                    return Garmedor.Acmp.Data.DueStatus.ReachedAndVariablesResolved;
                case TDueStatus_V1.ReachedButVariablesUnresolved:
                    return Garmedor.Acmp.Data.DueStatus.ReachedButVariablesUnresolved;
                default:
                    return Garmedor.Acmp.Data.DueStatus.Pending;
            }
        }
    }
}
