/*
 * Company summary with a description and an array of company kinds.
 */
namespace Garmedor.Acmp.Data
{
    public class CompanyInfo : AcmpData
    {
        public string Description { get; set; }
        public CompanyKind[] CompanyKinds { get; set; }
    }
}
