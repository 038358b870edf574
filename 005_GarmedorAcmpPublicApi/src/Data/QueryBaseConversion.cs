/*
 * Converts TQueryBase_V1 values to Garmedor.Acmp.Data.QueryBase in the V1-to-domain direction.
 * Each named V1 member maps to its domain counterpart.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	static /* internal */ class QueryBaseConversion
	{
		public static Garmedor.Acmp.Data.QueryBase ToQueryBase(this TQueryBase_V1 value)
		{
			switch (value)
			{
				case TQueryBase_V1.Clients:
					return Garmedor.Acmp.Data.QueryBase.Clients;
				case TQueryBase_V1.HDContacts:
					return Garmedor.Acmp.Data.QueryBase.HdContacts;
				case TQueryBase_V1.AssetManagement:
					return Garmedor.Acmp.Data.QueryBase.AssetManagement;
				case TQueryBase_V1.LicenseProducts:
					return Garmedor.Acmp.Data.QueryBase.LicenseProducts;
				case TQueryBase_V1.Licenses:
					return Garmedor.Acmp.Data.QueryBase.Licenses;
				case TQueryBase_V1.Contracts:
					return Garmedor.Acmp.Data.QueryBase.Contracts;
				// Any V1 value without a case becomes Clients, the same as an explicit
				// TQueryBase_V1.Clients.
				default:
					return Garmedor.Acmp.Data.QueryBase.Clients;
			}
		}
	}
}
