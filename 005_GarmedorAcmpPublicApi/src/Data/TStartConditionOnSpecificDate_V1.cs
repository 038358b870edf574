using System;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// A start condition that triggers on a specific date.
    /// </summary>
    public class TStartConditionOnSpecificDate_V1 : TStartCondition_V1
    {
        /// <summary>
        /// Date on which the condition triggers.
        /// </summary>
        public DateTime DateValue { get; set; }
    }
}
