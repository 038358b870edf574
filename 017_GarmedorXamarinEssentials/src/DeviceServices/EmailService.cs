using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Xamarin.DeviceServices;
using Xamarin.Essentials;

namespace Garmedor.Xamarin.Essentials.DeviceServices
{
    /// <summary>
    /// Opens the device's mail app with a new message; attachments are file paths.
    /// </summary>
    public class EmailService : IEmailService
    {
        public Task ComposeAsync(string subject = null, string body = null, IEnumerable<string> recipients = null, IEnumerable<string> attachments = null)
        {
            return Email.ComposeAsync(new EmailMessage
            {
                Subject = subject,
                Body = body,
                To = recipients?.ToList() ?? new List<string>(),
                Attachments = attachments?.Select(path => new EmailAttachment(path)).ToList() ?? new List<EmailAttachment>()
            });
        }
    }
}
