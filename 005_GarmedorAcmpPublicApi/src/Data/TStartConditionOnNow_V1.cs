namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// A start condition that triggers the execution at the moment the job is started.
    /// </summary>
    public class TStartConditionOnNow_V1 : TStartCondition_V1
    {
        /// <summary>
        /// Optional wake-up settings for the immediate start.
        /// </summary>
        public TStartConditionWakeUpConfig_V1 WakeUpConfig { get; set; }
    }
}
