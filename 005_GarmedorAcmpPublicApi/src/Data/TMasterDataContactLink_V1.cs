/*
 * Converts the link between a contact and master data, with its responsibility text, between the
 * API and internal shapes.
 */
namespace Garmedor.Acmp.PublicApi.Data {
    public class TMasterDataContactLink_V1 {
        public TContactInfo_V1 Contact { get; set; }
        public string Responsibility { get; set; }
        /// <summary>
        /// Neither direction checks for a null input, so converting a null link throws.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.MasterDataContactLink(TMasterDataContactLink_V1 right) { return new Garmedor.Acmp.Data.MasterDataContactLink() { Contact = right.Contact, Responsibility = right.Responsibility }; }
        public static implicit operator TMasterDataContactLink_V1(Garmedor.Acmp.Data.MasterDataContactLink right) { return new TMasterDataContactLink_V1() { Contact = right.Contact, Responsibility = right.Responsibility }; }
    }
}
