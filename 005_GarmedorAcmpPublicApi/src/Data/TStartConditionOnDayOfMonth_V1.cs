using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers on certain days of a month.
	/// </summary>
	public class TStartConditionOnDayOfMonth_V1 : TStartCondition_V1
	{
		/// <summary>
		/// Kind of StartConditionOnDateInterval ("Es wird ein Start durchgeführt, wenn die folgenden Tage deines Monats einen Start erfordern und es wird kein zweimaliger Start innerhalb einer Stunde durchgeführt.").
		/// These are the set days of one period.
		/// </summary>
		public List<int> Days { get; set; }
	}
}
