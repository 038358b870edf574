/*
 * Links a contact to master data through a free-text responsibility.
 */
namespace Garmedor.Acmp.Data
{
    public class MasterDataContactLink : AcmpData
    {
        public ContactInfo Contact { get; set; }
        public string Responsibility { get; set; }
    }
}
