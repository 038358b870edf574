/*
 * Platform contract for composing an email; every parameter is optional and defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garmedor.Xamarin.DeviceServices
{
    public interface IEmailService
    {
        Task ComposeAsync(string subject = null, string body = null, IEnumerable<string> recipients = null, IEnumerable<string> attachments = null);
    }
}
