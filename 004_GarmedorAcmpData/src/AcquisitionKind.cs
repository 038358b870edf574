/*
 * Enumerates how an item was obtained: purchased, leased, financed or rented.
 */
namespace Garmedor.Acmp.Data
{
    public enum AcquisitionKind
    {
        Purchased,
        Leased,
        Financed,
        Rented
    }
}
