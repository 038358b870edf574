/*
 * Postal address made of four strings; IsEmpty is true only when all four are null or empty, so a
 * whitespace-only part counts as filled.
 */
namespace Garmedor.Acmp.Data
{
    public class Address
    {
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }

        public bool IsEmpty() => string.IsNullOrEmpty(Street) && string.IsNullOrEmpty(PostalCode) && string.IsNullOrEmpty(City) && string.IsNullOrEmpty(Country);
    }
}
