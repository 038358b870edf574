/*
 * Enumerates acquisition kinds; implicit values run from 0 in declared order.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public enum TAcquisitionKind_V1
    {
        Purchased,
        Leased,
        Financed,
        Rented
    }
}
