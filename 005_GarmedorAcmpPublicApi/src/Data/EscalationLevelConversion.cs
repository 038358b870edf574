/*
 * Converts ticket escalation status to and from plain or nullable integers by direct casts, so the
 * numeric value of the enum is what the API exchanges.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public static class EscalationLevelConversion
    {
        /// <summary>
        /// This never returns null, despite the nullable return type, because every status casts to
        /// a concrete integer.
        /// </summary>
        public static int? ToNullableEscalationInteger(this Garmedor.Acmp.Data.TicketEscalationStatus value)
        {
            return (int)value;
        }

        public static int ToEscalationInteger(this Garmedor.Acmp.Data.TicketEscalationStatus value)
        {
            return (int)value;
        }

        /// <summary>
        /// A missing level means None; a present value is cast as-is, e.g. 7 becomes status
        /// 7 even if undefined.
        /// </summary>
        public static Garmedor.Acmp.Data.TicketEscalationStatus ToTicketEscalationStatus(this int? value)
        {
            if (value.HasValue)
                return (Garmedor.Acmp.Data.TicketEscalationStatus)value;

            return Garmedor.Acmp.Data.TicketEscalationStatus.None;
        }

        /// <summary>
        /// This is the same unchecked cast as the nullable overload, without its None fallback.
        /// </summary>
        public static Garmedor.Acmp.Data.TicketEscalationStatus ToTicketEscalationStatus(this int value)
        {
            return (Garmedor.Acmp.Data.TicketEscalationStatus)value;
        }
    }
}
