using Garmedor.Sis.Sics.Interfaces.Interfaces;
using System.Threading;

namespace Garmedor.Sis.Sics.Interfaces.Clients
{
    /// <summary>
    /// Provides an interface for publish message based communication and waiting for response message
    /// </summary>
    public interface ISicsClientPublishAndAwait 
    {
        /// <summary>
        /// Sends the message to sics server and waits the answer
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="timeout">The timeout of the answer</param>
        /// <param name="cancellationToken">The cancellation token used to interrupt waiting for answer message</param>
        /// <returns></returns>
        ISicsMessage PublishAndAwaitAnswer(ISicsMessage request, int timeout = 10 * 1000, CancellationToken cancellationToken = default);
    }
}
