/*
 * Holds the Ticket given at construction in a private field.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class ScanContexts
    {
        private Garmedor.Acmp.Data.Ticket item;

        /// <summary>
        /// A null ticket is stored as given, without a check.
        /// </summary>
        public ScanContexts(Garmedor.Acmp.Data.Ticket item)
        {
            this.item = item;
        }
    }
}
