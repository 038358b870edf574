/*
 * Converts a ticket category with its English and German captions between TTicketCategory_V1 and
 * Garmedor.Acmp.Data.TicketCategory. ID, ParentID and the captions pair with their differently
 * cased internal names.
 */
namespace Garmedor.Acmp.PublicApi.Data {
    public class TTicketCategory_V1 {
        public AcmpGuid ID { get; set; }
        public AcmpGuid ParentID { get; set; }
        public string Caption_EN { get; set; }
        public string Caption_DE { get; set; }
        /// <summary>
        /// Neither direction checks for null, so converting a null category throws.
        /// </summary>
        public static implicit operator Garmedor.Acmp.Data.TicketCategory( TTicketCategory_V1 right ) { return new Garmedor.Acmp.Data.TicketCategory() { Id = right.ID, Caption_de = right.Caption_DE, Caption_en = right.Caption_EN, ParentId = right.ParentID }; }
        public static implicit operator TTicketCategory_V1( Garmedor.Acmp.Data.TicketCategory right ) { return new TTicketCategory_V1() { ID = right.Id, Caption_DE = right.Caption_de, Caption_EN = right.Caption_en, ParentID = right.ParentId }; }
    }
}
