/*
 * Resubmission note with subject, content, expiration date and a DueStatus showing whether it has
 * been reached.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class TicketResubmission
    {
        public string Subject { get; set; }
        public string Content { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DueStatus Due { get; set; }
    }
}
