using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Defines a condition that must be met until a job can be executed on clients.
	/// Describes when a task will be started on a client.
	/// All derived classes describe different types of start conditions - check the object type carefully.
	/// </summary>
	[XmlRoot(nameof(TStartCondition_V1))]
	[XmlType(nameof(TStartCondition_V1))]
	[XmlInclude(typeof(TStartConditionAfterReboot_V1))]
	[XmlInclude(typeof(TStartConditionOnDateInterval_V1))]
	[XmlInclude(typeof(TStartConditionOnDayOfMonth_V1))]
	[XmlInclude(typeof(TStartConditionOnDayOfWeek_V1))]
	[XmlInclude(typeof(TStartConditionOnDelay_V1))]
	[XmlInclude(typeof(TStartConditionOnLastDayOfMonth_V1))]
	[XmlInclude(typeof(TStartConditionOnLogin_V1))]
	[XmlInclude(typeof(TStartConditionOnNetworkConnection_V1))]
	[XmlInclude(typeof(TStartConditionOnNow_V1))]
	[XmlInclude(typeof(TStartConditionOnShutdown_V1))]
	[XmlInclude(typeof(TStartConditionOnSpecificDate_V1))]
	[XmlInclude(typeof(TStartConditionOnSpecificTime_V1))]
	[XmlInclude(typeof(TStartConditionOnStartDate_V1))]
	[XmlInclude(typeof(TStartConditionOnStartInterval_V1))]
	[XmlInclude(typeof(TStartConditionOnStartUp_V1))]
	[XmlInclude(typeof(TStartConditionOnTimeFrame_V1))]
	[XmlInclude(typeof(TStartConditionOnTimeFrameBase_V1))]
	[XmlInclude(typeof(TTimeFrameAggregation_V1))]
    public class TStartCondition_V1
    {
        /// <summary>
        /// This Property will be ignored for JSON/XML creation.
        /// This means that the creation of the ID is delegated to the server.
        /// Updating the ID is allowed.
        /// </summary>
        public AcmpGuid Id { get; set; }

        /// <summary>
		/// Defines a condition that must be met until a job can be executed on clients.
		/// Describes when a task will be started on a client.
        /// This Property will be ignored for JSON creation and sent the the server for XML creation.
        /// Updating the ConditionType is ignored.
        /// </summary>
        public TCondition_V1 ConditionType { get; set; }

        /// <summary>
        /// If true the start condition has will only be tried to be executed once.
        /// The condition will be removed from the client condition list once the execution was successful.
        /// </summary>
        public bool RunOnce { get; set; }

        /// <summary>
        /// If true the condition will be checked during the start up evaluation.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// If true the condition will be re-evaluated before the actual job execution is scheduled.
		/// This allows a new evaluation, useful for many conditions, especially for areas where users frequently change.
        /// An example is: A condition that waits for a certain user login whereas the login should only trigger the execution if a different user was previously logged in. In this example, the re-evaluation removes the condition from the start list in case the user starting the client after the login is the same user who logged in before the shutdown. For example: A user logs-in, Shutdown, Reboot, starts and logs-in at a time so that it would trigger the condition, but because the active user (which logs in) is still the same user the condition is now not set for execution.
        /// Or maybe easier: A condition that should wait for a specific user to log-in, but not if the same user has logged-in (= the last user who logged-in) before. In case of a Laptop, the user logs-in, the device reboots and logs-in with the same user during the scheduled time, this would now trigger the condition as well without the re-evaluation.
        /// This is in fact only useful for the "time-based conditions", because they have a period.
        /// Usually all conditions are evaluated during client start-up only, but if this parameter is set, the condition is re-checked before the start. In each subsequent client start-up, all those conditions will check again if they can be removed by testing themselves first.
        /// This can be used to let some conditions expire if their condition is not needed anymore.
        /// </summary>
        public bool ReevaluateConditionBeforeRun { get; set; }
    }
}
