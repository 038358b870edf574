namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// A start condition that triggers within a certain time-frame with certain conditions.
    /// For example: "Always between 12:00 and 17:00" or "Between 12:00 and 17:00 on the last day of the month".
    /// </summary>
    public class TStartConditionOnTimeFrame_V1 : TStartConditionOnTimeFrameBase_V1
    {
        /// <summary>
        /// Optional wake-up settings used with this time frame.
        /// </summary>
        public TStartConditionWakeUpConfig_V1 WakeUpConfig { get; set; }
    }
}
