/*
 * Enumerates company kinds, with ckUndefined as the default value 0.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public enum TCompanyKind_V1
    {
        ckUndefined,
        ckVendor,
        ckServicePartner,
        ckManufacturer,
    }
}
