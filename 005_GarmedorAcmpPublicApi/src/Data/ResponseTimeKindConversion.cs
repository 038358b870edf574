/*
 * Converts the Days, Hours, Minutes and Weeks units between Garmedor.Acmp.Data.ResponseTimeKind
 * and nullable TResponseTimeKind_V1. The two directions treat unknown input differently: toward V1
 * an unknown value becomes null, while toward the domain null becomes Days.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	static /* internal */ class ResponseTimeKindConversion
	{
		public static TResponseTimeKind_V1? ToTResponseTimeKind_V1(this Garmedor.Acmp.Data.ResponseTimeKind value)
		{
			switch (value)
			{
				case Garmedor.Acmp.Data.ResponseTimeKind.Days:
					return TResponseTimeKind_V1.Days;
				case Garmedor.Acmp.Data.ResponseTimeKind.Hours:
					return TResponseTimeKind_V1.Hours;
				case Garmedor.Acmp.Data.ResponseTimeKind.Minutes:
					return TResponseTimeKind_V1.Minutes;
				case Garmedor.Acmp.Data.ResponseTimeKind.Weeks:
					return TResponseTimeKind_V1.Weeks;
				// Example: an unmatched domain value returns null here, and null passed to
				// ToResponseTimeKind returns Days, so such a value round-trips to Days.
				default:
					return null;
			}
		}

		public static Garmedor.Acmp.Data.ResponseTimeKind ToResponseTimeKind(this TResponseTimeKind_V1? value)
		{
			if (value != null)
			{
				switch (value.Value)
				{
					case TResponseTimeKind_V1.Days:
						return Garmedor.Acmp.Data.ResponseTimeKind.Days;
					case TResponseTimeKind_V1.Hours:
						return Garmedor.Acmp.Data.ResponseTimeKind.Hours;
					case TResponseTimeKind_V1.Minutes:
						return Garmedor.Acmp.Data.ResponseTimeKind.Minutes;
					case TResponseTimeKind_V1.Weeks:
						return Garmedor.Acmp.Data.ResponseTimeKind.Weeks;
				}
			}

			return Garmedor.Acmp.Data.ResponseTimeKind.Days;
		}
	}
}
