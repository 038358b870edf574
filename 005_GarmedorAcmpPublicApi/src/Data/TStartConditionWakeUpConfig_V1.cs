namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Contains the settings for the waking up of a client inside the start condition selector
    /// </summary>
    public class TStartConditionWakeUpConfig_V1
    {
        /// <summary>
        /// This sets if the wake up is active or not in general
        /// </summary>
        public bool IsWakeUpActive { get; set; }

        /// <summary>
        /// This Offset sets the offset of the absolute time when the packages should be
        /// done in reference to an 24h format in hours.
        /// </summary>
        public int WakeUpOffsetHours { get; set; }

        /// <summary>
        /// This Offset sets the offset of the absolute time when the packages should be
        /// done in reference to an 24h format in minutes.
        /// </summary>
        public int WakeUpOffsetMinutes { get; set; }

        /// <summary>
        /// For setting the inbound port for sending the wake on lan packages
        /// </summary>
        public int WOLPort { get; set; }

		/// <summary>
		/// Defines whether batching is used.
		/// </summary>
		public bool UseBatching { get; set; }

		/// <summary>
		/// The value is always relative to the total count of clients waking up.
		/// </summary>
        public int RelativeBatchSize { get; set; }

		/// <summary>
		/// The wait period between batches.
		/// </summary>
        public int WaitPeriodBetweenBatchesInSeconds { get; set; }
    }
}
