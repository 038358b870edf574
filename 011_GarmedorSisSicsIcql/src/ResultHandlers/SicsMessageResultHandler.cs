/*
 * A handler result that is already a SICS message goes to the send callback unchanged, not wrapped
 * as an answer to the incoming message.
 */
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;

namespace Garmedor.Sis.Sics.Icql.ResultHandlers
{
    internal class SicsMessageResultHandler : ResultHandler<ISicsMessage>
    {
        protected override void Handle(ISicsMessage result, ISicsMessage sicsMessage,
            IcqlDispatcher.SendAnswerCallback sendAnswer)
        {
            sendAnswer(result);
        }
    }
}
