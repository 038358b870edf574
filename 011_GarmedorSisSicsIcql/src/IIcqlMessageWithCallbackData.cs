/*
 * Lets a message carry a settable string of callback data.
 */
using Garmedor.Sis.Sics.Clients;

namespace Garmedor.Sis.Sics.Icql
{
    public interface IIcqlMessageWithCallbackData
    {
        string CallbackData { get; set; }
    }
}
