/*
 * Start condition holding a start date and an end date gated by HasEndDate.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TStartConditionOnStartDate_V1 : TStartCondition_V1
    {
        public DateTime StartDate { get; set; }
        public bool HasEndDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
