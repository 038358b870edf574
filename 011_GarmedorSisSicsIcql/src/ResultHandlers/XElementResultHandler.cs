/*
 * Sends an XML element result as the body of a publish answer to the incoming message. No envelope
 * is added around the element's string form, so the element must already hold the full ICQL
 * structure.
 */
using System.Xml.Linq;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;

namespace Garmedor.Sis.Sics.Icql.ResultHandlers
{
    internal class XElementResultHandler : ResultHandler<XElement>
    {
        protected override void Handle(XElement result, ISicsMessage sicsMessage,
            IcqlDispatcher.SendAnswerCallback sendAnswer)
        {
            var answer = MsgCommand_Publish.CreateAnswer(sicsMessage, result.ToString());
            sendAnswer(answer);
        }
    }
}
