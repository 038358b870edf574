/*
 * Converts a ticket resubmission (subject, content, expiration date and due status) between the
 * public API shape and the domain TicketResubmission. DueStatusConversion maps the due status in
 * each direction.
 */
using System;

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketResubmission_V1
    {
        public static implicit operator TicketResubmission(TTicketResubmission_V1 right)
        {
            // A missing ExpirationDate becomes DateTime.MinValue. The nullable Due is handed to
            // DueStatusConversion as it is.
            return new TicketResubmission()
            {
                Content = right.Content,
                ExpirationDate = right.ExpirationDate.GetValueOrDefault(),
                Subject = right.Subject,
                Due = DueStatusConversion.ToDueStatus(right.Due)
            };
        }

        public static implicit operator TTicketResubmission_V1(TicketResubmission right)
        {
            // A null domain resubmission yields null.
            if (right == null) return null;
            return new TTicketResubmission_V1()
            {
                Content = right.Content,
                ExpirationDate = right.ExpirationDate,
                Subject = right.Subject,
                Due = DueStatusConversion.ToTDueStatus_V1(right.Due),
            };
        }

        public string Subject {get;set;}
        public string Content {get ;set;}
        public DateTime? ExpirationDate {get;set;}
        public TDueStatus_V1? Due { get; set; }
    }
}
