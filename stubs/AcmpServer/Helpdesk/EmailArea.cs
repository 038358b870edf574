// Stands in for the management server's e-mail monitor: the e-mails it could not send (Data/Emails.xml).
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace AcmpServer.Helpdesk
{
    public class EmailArea : IArea
    {
        private List<TEmail_V1> emails;

        public void Register(PublicApi api)
        {
            emails = api.Store.Load<List<TEmail_V1>>("Emails");

            // FilterText searches subject, category, recipients and error message.
            api.Handle<TGetEmailMonitorListRequest_V1>((request, session) =>
            {
                api.Demand(session, RightIds.Miscellaneous.OpenEmailMonitor);
                return new TGetEmailMonitorListResponse_V1
                {
                    EmailList = emails.Where(e => string.IsNullOrEmpty(request.FilterText)
                        || new[] { e.Subject, e.Category, e.Recipient, e.CC, e.BCC, e.ErrorMessage }.Any(s => s?.Contains(request.FilterText, StringComparison.OrdinalIgnoreCase) == true)).ToList()
                };
            });
            api.Handle<TDeleteEmailMonitorListRequest_V1>((request, session) =>
            {
                var found = emails.Where(e => request.EmailIDList.Any(id => (Guid?)id == (Guid?)e.ID)).ToList();
                if (request.EmailIDList.Count == 0 || found.Count != request.EmailIDList.Count)
                {
                    return PublicApi.NotFound<TDeleteEmailMonitorListResponse_V1>();
                }
                api.Demand(session, RightIds.DeleteRights[typeof(Email)]);
                emails.RemoveAll(found.Contains);
                return new TDeleteEmailMonitorListResponse_V1();
            });
        }
    }
}
