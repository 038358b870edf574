/*
 * Event data that pairs a received publish message with its body decoded as a string, plus a
 * settable Handled flag. Instances come only from FromMessage. It accepts any ISicsMessage but
 * throws ArgumentException for anything other than MsgCommand_Publish. A null message, or a body
 * that decodes to null, throws ArgumentNullException.
 */
using System;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;

namespace Garmedor.Sis.Sics.Icql
{
    public class IcqlMessageEventArgs : EventArgs
    {
        private IcqlMessageEventArgs(string icql, ISicsMessage message)
        {
            if (icql == null)
            {
                throw new ArgumentNullException(nameof(icql));
            }
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            Icql = icql;
            Message = message;
        }

        public static IcqlMessageEventArgs FromMessage(ISicsMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            if (!(message is MsgCommand_Publish publish))
            {
                throw new ArgumentException($"Message must be {nameof(MsgCommand_Publish)}.", nameof(message));
            }
            return FromMessage(publish);
        }

        public static IcqlMessageEventArgs FromMessage(MsgCommand_Publish message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            // The body is decoded once here and kept as Icql; a null result makes the private
            // constructor throw.
            return new IcqlMessageEventArgs(message.BodyToString(), message);
        }

        public string Icql { get; }

        public ISicsMessage Message { get; }

        /// <summary>
        /// Starts false on every new instance.
        /// </summary>
        public bool Handled { get; set; }
    }
}
