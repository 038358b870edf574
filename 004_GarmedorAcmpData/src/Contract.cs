/*
 * Contract record with number, state, type, tags, duration, start and expiration dates, renewal
 * and notice settings, and termination data. Two read-only properties derive deadlines from these
 * settings through ContractDateUtils on every read.
 */
namespace Garmedor.Acmp.Data
{
    using System;
    using System.Collections.Generic;

    public class Contract : ContractInfo
    {
        public string ContractNumber { get; set; }
        public ContractState State { get; set; }
        public ContractType ContractType { get; set; }
        public IList<string> Tags { get; set; }

        public int Duration { get; set; }
        public TimeUnit DurationTimeUnit { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? ExpirationDate { get; set; }

        public bool IsTerminable { get; set; }
        public bool IsAutoExtended { get; set; }

        public int ExtensionPeriod { get; set; }
        public TimeUnit ExtensionPeriodTimeUnit { get; set; }

        public int TermOfNotice { get; set; }
        public TimeUnit TermOfNoticeTimeUnit { get; set; }

        /// <summary>
        /// Recomputed from DateTime.Today on each read, so the result changes with the current day.
        /// TerminationDeadLine selects how the date is derived, and the result is null when the
        /// date arithmetic throws.
        /// </summary>
        public DateTime? NextPossibleExpirationDate => ContractDateUtils.CalcContractNextPossibleExpirationDate(DateTime.Today, ExpirationDate, TermOfNotice, TermOfNoticeTimeUnit, TerminationDeadLine);

        /// <summary>
        /// Steps back by the notice period from NextPossibleExpirationDate; it is null whenever
        /// that value is null.
        /// </summary>
        public DateTime? RequiredTerminationDate => ContractDateUtils.CalcContractRequiredTerminationDate(NextPossibleExpirationDate, TermOfNotice, TermOfNoticeTimeUnit);

        public bool IsTerminated { get; set; }
        public TerminationDeadLine TerminationDeadLine { get; set; }
        public DateTime? TerminationDate { get; set; }
        public string ReasonForTermination { get; set; }
    }
}
