/*
 * Classifies a company's role; explicit values fix each number, zero being Undefined.
 */
namespace Garmedor.Acmp.Data
{
    public enum CompanyKind
    {
        Undefined = 0,
        Vendor = 1,
        Manufacturer = 2,
        ServicePartner = 3
    }
}
