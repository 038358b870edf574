using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers on a weekday.
	/// </summary>
	public class TStartConditionOnDayOfWeek_V1 : TStartCondition_V1
	{
		/// <summary>
		/// Days of the week on which the condition may trigger.
		/// </summary>
		public List<TWeekDay_V1> WeekDays { get; set; }
		/// <summary>
		/// Zusammen mit Weeks ergibt sich: An welcher Woche in deinem ausgewählten Monat soll der Durchlauf letztendlich stattfinden
		/// </summary>
		public TWeekMode_V1 WeekMode { get; set; }
		/// <summary>
		/// Which weeks of the month shall be used.
		/// </summary>
		public List<TDayOccurrence_V1> DayOccurrences { get; set; }
	}
}
