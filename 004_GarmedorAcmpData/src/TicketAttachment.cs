/*
 * Full attachment type; it adds nothing to TicketAttachmentInfo but has its own key in
 * RightIds.DeleteRights.
 */
namespace Garmedor.Acmp.Data
{
    public class TicketAttachment : TicketAttachmentInfo
    { }
}
