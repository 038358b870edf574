/*
 * Builds two selection contexts over one ticket, one for the assignee and one for the requester.
 * Each names the selection page to open ("SelectAssignee" or "SelectContact"). Each has a handler
 * that writes the chosen item into the ticket under method tracking; a result of the wrong type
 * sets the field to null through the "as" cast.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class SelectContexts
    {
        public SelectContext Assignee { get; }
        public SelectContext Requester { get; }

        public SelectContexts(
            Ticket ticket,
            ILogger logger)
        {
            Assignee = new SelectContext(
                item: ticket,
                navigationDestination: "SelectAssignee",
                handlers: async data =>
            {
                using (logger.TrackMethod()) { ticket.Assignee = data as AssigneeInfo; }

                await Task.CompletedTask;
            });

            Requester = new SelectContext(
                item: ticket,
                navigationDestination: "SelectContact",
                handlers: async data =>
                {
                    using (logger.TrackMethod()) { ticket.Contact = data as ContactInfo; }

                    await Task.CompletedTask;
                });
        }
    }
}
