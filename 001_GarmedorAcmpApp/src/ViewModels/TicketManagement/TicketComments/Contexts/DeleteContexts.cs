/*
 * Empty class that serves as the delete-context type argument for the new ticket comment view
 * model.
 */
namespace Garmedor.Acmp.App.ViewModels.TicketManagement.TicketComments.Contexts
{
    public class DeleteContexts { }
}
