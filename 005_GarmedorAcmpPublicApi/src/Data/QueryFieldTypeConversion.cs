/*
 * Converts query field types between the nullable V1 enum TQueryFieldType_V1 and
 * Garmedor.Acmp.Data.QueryFieldType. The twelve paired members map one-to-one. SoftwareVersion has
 * no returning case in either switch and serves as the shared fallback instead, so null input,
 * unknown values and software-version values all end up as SoftwareVersion or qfSoftwareVersion.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public static class QueryFieldTypeConversion
	{
		/// <summary>
		/// Example: qfSoftwareVersion has no case below, so it reaches the final return and becomes
		/// SoftwareVersion. Passing that to ToTQueryFieldType_V1 gives qfSoftwareVersion, which
		/// completes the round trip.
		/// </summary>
		public static Garmedor.Acmp.Data.QueryFieldType ToQueryFieldType(this TQueryFieldType_V1? value)
		{
			if (value == null)
			{
				return Garmedor.Acmp.Data.QueryFieldType.SoftwareVersion;
			}

			if (value != null)
			{
				switch (value.Value)
				{
					case TQueryFieldType_V1.qfNumber:
						return Garmedor.Acmp.Data.QueryFieldType.Number;
					case TQueryFieldType_V1.qfString:
						return Garmedor.Acmp.Data.QueryFieldType.String;
					case TQueryFieldType_V1.qfDateTime:
						return Garmedor.Acmp.Data.QueryFieldType.DateTime;
					case TQueryFieldType_V1.qfIP:
						return Garmedor.Acmp.Data.QueryFieldType.Ip;
					case TQueryFieldType_V1.qfMemory:
						return Garmedor.Acmp.Data.QueryFieldType.Memory;
					case TQueryFieldType_V1.qfMemo:
						return Garmedor.Acmp.Data.QueryFieldType.Memo;
					case TQueryFieldType_V1.qfDate:
						return Garmedor.Acmp.Data.QueryFieldType.Date;
					case TQueryFieldType_V1.qfTime:
						return Garmedor.Acmp.Data.QueryFieldType.Time;
					case TQueryFieldType_V1.qfBoolean:
						return Garmedor.Acmp.Data.QueryFieldType.Boolean;
					case TQueryFieldType_V1.qfCurrency:
						return Garmedor.Acmp.Data.QueryFieldType.Currency;
					case TQueryFieldType_V1.qfPercent:
						return Garmedor.Acmp.Data.QueryFieldType.Percent;
					case TQueryFieldType_V1.qfMacAddress:
						return Garmedor.Acmp.Data.QueryFieldType.MacAddress;
				}
			}

			return Garmedor.Acmp.Data.QueryFieldType.SoftwareVersion;
		}

		/// <summary>
		/// The return type is nullable, but every path returns a member, so the result is never
		/// null.
		/// </summary>
		public static TQueryFieldType_V1? ToTQueryFieldType_V1(this Garmedor.Acmp.Data.QueryFieldType value)
		{
			switch (value)
			{
				case Garmedor.Acmp.Data.QueryFieldType.Number:
					return TQueryFieldType_V1.qfNumber;
				case Garmedor.Acmp.Data.QueryFieldType.String:
					return TQueryFieldType_V1.qfString;
				case Garmedor.Acmp.Data.QueryFieldType.DateTime:
					return TQueryFieldType_V1.qfDateTime;
				case Garmedor.Acmp.Data.QueryFieldType.Ip:
					return TQueryFieldType_V1.qfIP;
				case Garmedor.Acmp.Data.QueryFieldType.Memory:
					return TQueryFieldType_V1.qfMemory;
				case Garmedor.Acmp.Data.QueryFieldType.Memo:
					return TQueryFieldType_V1.qfMemo;
				case Garmedor.Acmp.Data.QueryFieldType.Date:
					return TQueryFieldType_V1.qfDate;
				case Garmedor.Acmp.Data.QueryFieldType.Time:
					return TQueryFieldType_V1.qfTime;
				case Garmedor.Acmp.Data.QueryFieldType.Boolean:
					return TQueryFieldType_V1.qfBoolean;
				case Garmedor.Acmp.Data.QueryFieldType.Currency:
					return TQueryFieldType_V1.qfCurrency;
				case Garmedor.Acmp.Data.QueryFieldType.Percent:
					return TQueryFieldType_V1.qfPercent;
				case Garmedor.Acmp.Data.QueryFieldType.MacAddress:
					return TQueryFieldType_V1.qfMacAddress;
				// SoftwareVersion breaks out of the switch instead of returning, so it shares the
				// trailing return with any unmatched value.
				case Garmedor.Acmp.Data.QueryFieldType.SoftwareVersion:
					break;
			}

			return TQueryFieldType_V1.qfSoftwareVersion;
		}
	}
}
