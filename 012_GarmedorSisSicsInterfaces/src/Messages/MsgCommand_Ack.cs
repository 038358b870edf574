using System;
using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Interfaces;

namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    [Serializable]
    public class MsgCommand_Ack : SicsMessage, IMsgCommand_Ack
    {
        public string[] Result { get; set; }
        public SerializableInterfaceList<ISicsMessage> ResultMessages { get; set; }
        public ErrorCode ErrorCode { get; set; }

        public MsgCommand_Ack()
        {
        }

        /// <summary>
        /// The acknowledgement of a received message: same Id and session.
        /// </summary>
        public MsgCommand_Ack(ISicsMessage message)
        {
            Id = message.Id;
            Session = message.Session;
        }
    }
}
