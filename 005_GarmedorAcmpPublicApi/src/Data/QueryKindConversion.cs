/*
 * Converts query kinds between nullable TQueryKind_V1 and Garmedor.Acmp.Data.QueryKind through two
 * ToQueryKind overloads. HDQuery, Query and Report map one-to-one, and Query is the fallback in
 * both directions.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public static class QueryKindConversion
	{
		public static Garmedor.Acmp.Data.QueryKind ToQueryKind(this TQueryKind_V1? value)
		{
			if (value == null)
			{
				return Garmedor.Acmp.Data.QueryKind.Query;
			}

			if (value != null)
			{
				switch (value.Value)
				{
					case TQueryKind_V1.qkHDQuery:
						return Garmedor.Acmp.Data.QueryKind.HDQuery;
					case TQueryKind_V1.qkQuery:
						return Garmedor.Acmp.Data.QueryKind.Query;
					case TQueryKind_V1.qkReport:
						return Garmedor.Acmp.Data.QueryKind.Report;
				}
			}

			return Garmedor.Acmp.Data.QueryKind.Query;
		}

		/// <summary>
		/// A domain value with no case becomes qkQuery, which converts back to Query rather than to
		/// the original value.
		/// </summary>
		public static TQueryKind_V1 ToQueryKind(this Garmedor.Acmp.Data.QueryKind value)
		{
			switch (value)
			{
				case Garmedor.Acmp.Data.QueryKind.HDQuery:
					return TQueryKind_V1.qkHDQuery;
				case Garmedor.Acmp.Data.QueryKind.Query:
					return TQueryKind_V1.qkQuery;
				case Garmedor.Acmp.Data.QueryKind.Report:
					return TQueryKind_V1.qkReport;
				default:
					return TQueryKind_V1.qkQuery;
			}
		}
	}
}
