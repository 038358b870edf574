/*
 * Converts location kinds between the V1 enum TLocationKind_V1 and Garmedor.Acmp.Data.LocationKind
 * through two ToLocationKind overloads told apart by parameter type. Building, Location and Room
 * map one-to-one, and Location is the fallback in both directions.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public static class LocationKindConversion
	{
		/// <summary>
		/// Null or unknown V1 values become Location, the same default the reverse conversion
		/// uses.
		/// </summary>
		public static Garmedor.Acmp.Data.LocationKind ToLocationKind(this TLocationKind_V1? value)
		{
			if (value == null)
			{
				return Garmedor.Acmp.Data.LocationKind.Location;
			}

			if (value != null)
			{
				switch (value.Value)
				{
					case TLocationKind_V1.lkBuilding:
						return Garmedor.Acmp.Data.LocationKind.Building;
					case TLocationKind_V1.lkLocation:
						return Garmedor.Acmp.Data.LocationKind.Location;
					case TLocationKind_V1.lkRoom:
						return Garmedor.Acmp.Data.LocationKind.Room;
				}
			}

			return Garmedor.Acmp.Data.LocationKind.Location;
		}

		/// <summary>
		/// Reverse overload: a domain value with no case, such as an unnamed integer cast, becomes
		/// lkLocation, so it round-trips to Location rather than to itself.
		/// </summary>
		public static TLocationKind_V1 ToLocationKind(this Garmedor.Acmp.Data.LocationKind value)
		{
			switch (value)
			{
				case Garmedor.Acmp.Data.LocationKind.Building:
					return TLocationKind_V1.lkBuilding;
				case Garmedor.Acmp.Data.LocationKind.Location:
					return TLocationKind_V1.lkLocation;
				case Garmedor.Acmp.Data.LocationKind.Room:
					return TLocationKind_V1.lkRoom;
				default:
					return TLocationKind_V1.lkLocation;
			}
		}
	}
}
