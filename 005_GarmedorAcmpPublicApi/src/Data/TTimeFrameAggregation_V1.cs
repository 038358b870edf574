/*
 * Start condition with the same CheckTimeFrame and TimeFrame pair used by the login, shutdown and
 * start-up conditions.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTimeFrameAggregation_V1 : TStartCondition_V1
    {
        public bool CheckTimeFrame { get; set; }
        public TStartConditionOnTimeFrameBase_V1 TimeFrame { get; set; }
    }
}
