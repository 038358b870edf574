using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Base for time-frame conditions; XmlInclude lets the derived TStartConditionOnTimeFrame_V1 be
	/// serialized through this type.
	/// </summary>
	[XmlRoot(nameof(TStartConditionOnTimeFrameBase_V1))]
	[XmlType(nameof(TStartConditionOnTimeFrameBase_V1))]
	[XmlInclude(typeof(TStartConditionOnTimeFrame_V1))]
	public class TStartConditionOnTimeFrameBase_V1 : TStartCondition_V1
	{
		/// <summary>
		/// xx.yy = xx h, yy mins:
		/// minimum value = 0.00
		/// maximum value = 23.59
		/// If the mins are less than 10 the value must be "leading zeroed":
		/// Example: 12.05 = 12h:05min
		/// </summary>
		public float StartTime { get; set; }

		/// <summary>
		/// xx.yy = xx h, yy mins:
		/// minimum value = 0.00
		/// maximum value = 23.59
		/// If the mins are less than 10 the value must be "leading zeroed":
		/// Example: 12.05 = 12h:05min
		/// </summary>
		public float EndTime { get; set; }
		/// <summary>
		/// Marks a randomized start inside the frame instead of a fixed start time.
		/// </summary>
		public bool IsRandomizedTimeFrame { get; set; }
	}
}
