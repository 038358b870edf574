/*
 * Wraps an IcqlMessage returned by a handler in a publish answer to the incoming message. The body
 * is ToIcql with the default version, and the answer goes to the send callback.
 */
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;

namespace Garmedor.Sis.Sics.Icql.ResultHandlers
{
    internal class IcqlMessageResultHandler : ResultHandler<IcqlMessage>
    {
        protected override void Handle(IcqlMessage result, ISicsMessage sicsMessage,
            IcqlDispatcher.SendAnswerCallback sendAnswer)
        {
            var answer = MsgCommand_Publish.CreateAnswer(sicsMessage, result.ToIcql());
            sendAnswer(answer);
        }
    }
}
