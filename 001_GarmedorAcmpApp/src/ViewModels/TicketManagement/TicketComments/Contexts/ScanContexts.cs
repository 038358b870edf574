/*
 * Empty class that serves as the scan-context type argument for the new ticket comment view model.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments.Contexts
{
    public class ScanContexts { }
}
