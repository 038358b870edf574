/*
 * Text module record that adds the module's text body to its path data.
 */
namespace Garmedor.Acmp.Data
{
    public class TicketTextModule : TicketTextModuleInfo
    {
        public string Text { get; set; }
    }
}
