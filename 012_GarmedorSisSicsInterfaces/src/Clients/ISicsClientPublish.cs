using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Configuration;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;

namespace Garmedor.Sis.Sics.Interfaces.Clients
{
    /// <summary>
    /// Provides an interface to publish messages in sics network
    /// </summary>
    public interface ISicsClientPublish
    {
        /// <summary>
        /// Publishs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>Return a result MsgCommand_Ack with a SICS return code</returns>
        ISicsMessage Publish(ISicsMessage message);
    }
}
