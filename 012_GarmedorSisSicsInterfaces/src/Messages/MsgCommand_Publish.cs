using System;
using Garmedor.Sis.Sics.Interfaces.Interfaces;

namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// Publishes a body to the targets bound to Routing_Key on VirtualRouter.
    /// </summary>
    [Serializable]
    public class MsgCommand_Publish : SicsMessage, IMessageWithBody
    {
        public string VirtualRouter { get; set; }
        public ExchangeTypes ExchangeType { get; set; }
        public string Routing_Key { get; set; }
        public byte[] Body { get; set; }
        public string BodyType { get; set; }
        public LogIgnoreBodySpan[] LogIgnoreBodySpans { get; set; }

        /// <summary>
        /// The answer to a request: same Id (the requester waits for it), sent to the request's
        /// callback router and routing key, same session and tag.
        /// </summary>
        public static MsgCommand_Publish CreateAnswer(ISicsMessage request, string body)
        {
            var answer = new MsgCommand_Publish
            {
                Id = request.Id,
                Session = request.Session,
                VirtualRouter = request.Callback_VirtualRouter,
                Routing_Key = request.Callback_Routing_Key,
                ExchangeType = (request as MsgCommand_Publish)?.ExchangeType ?? ExchangeTypes.TOPIC,
                Tag = request.Tag
            };
            answer.BodyFromString(body);
            return answer;
        }
    }
}
