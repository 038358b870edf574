/*
 * Builds two delete actions for one ticket: one clears its assignee and one clears its contact
 * (the requester). The action logs the call and changes the Ticket instance passed in.
 * CloseTicketPageViewModel binds these contexts and refreshes every binding after one is handled.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.ViewModels.TicketManagement.Tickets
{
    public class DeleteContexts
    {
        private Data.Ticket item;


        public DeleteContext Assignee { get; }

        public DeleteContext Requester { get; }

        public DeleteContexts(Data.Ticket item, ILogger logger)
        {
            this.item = item;

            Assignee = new DeleteContext(() =>
            {
                using var _ = logger.TrackMethod();

                item.Assignee = null;
            });

            Requester = new DeleteContext(() =>
            {
                using var _ = logger.TrackMethod();

                item.Contact = null;
            });
        }
    }
}
