using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Configuration;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;
using Garmedor.Utility;

namespace Garmedor.Sis.Sics.Interfaces.Clients
{
    public abstract partial class SicsClientBase
    {
        #region ISicsClientPublish
        #region VirtualRouter commands
        /// <summary>
        /// Adds a routing key to a target.
        /// </summary>
        /// <param name="virtualRouter">The virtual router.</param>
        /// <param name="targetName">The target.</param>
        /// <param name="routing_key">The routing key.</param>
        /// <returns>Return code</returns>
        public ISicsMessage AddRoutingKeyToTarget(string virtualRouter, string targetName, string routing_key)
        {
            // CreateSicsMessage has already assigned a fresh Id and run PrepareMessage, so only
            // the command fields are filled here.
            var msg = CreateSicsMessage<MsgCommand_AddRoutingKeyToTarget>();
            msg.VirtualRouter = virtualRouter;
            msg.TargetName = targetName;
            msg.Routing_Key = routing_key;
            return SendMessage(msg);
        }

        /// <summary>
        /// Removes a routing key from a target.
        /// </summary>
        /// <param name="virtualRouter">The virtual router.</param>
        /// <param name="targetName">The target.</param>
        /// <param name="routing_key">The routing key.</param>
        /// <returns>Return code</returns>
        public ISicsMessage RemoveRoutingKeyFromTarget(string virtualRouter, string targetName, string routing_key)
        {
            var msg = CreateSicsMessage<MsgCommand_RemoveRoutingKeyFromTarget>();
            msg.VirtualRouter = virtualRouter;
            msg.TargetName = targetName;
            msg.Routing_Key = routing_key;
            return SendMessage(msg);
        }

        /// <summary>
        /// Joins the tags with "|", so a single tag must not itself contain "|". For example, ("a",
        /// "b") gives "a|b". A null array gives an empty string, while an empty array also gives an
        /// empty string through string.Join.
        /// </summary>
        private string GetTagging(params string[] tagging)
        {
            if (tagging == null)
            {
                return string.Empty;
            }

            return string.Join("|", tagging);
        }

        /// <summary>
        /// Publish a message
        /// </summary>
        /// <typeparam name="TMessage"></typeparam>
        /// <param name="virtualRouter"></param>
        /// <param name="exchangeType">The message exchange type (DIRECT or ROUTING)</param>
        /// <param name="routing_key"></param>
        /// <param name="message"></param>
        /// <param name="tagging"></param>
        /// <returns></returns>
        public ISicsMessage Publish<TMessage>(string virtualRouter, ExchangeTypes exchangeType, string routing_key, TMessage message, params string[] tagging)
        {
            // Each call gets a new Guid as the message id. Use the overload that takes a messageId
            // when the caller must match a reply to this publish.
            return Publish(virtualRouter, exchangeType, routing_key, message, System.Guid.NewGuid(), tagging);
        }

        /// <summary>
        /// Publish a message
        /// </summary>
        /// <typeparam name="TMessage"></typeparam>
        /// <param name="virtualRouter"></param>
        /// <param name="exchangeType"></param>
        /// <param name="routing_key"></param>
        /// <param name="message"></param>
        /// <param name="messageId"></param>
        /// <param name="tagging"></param>
        /// <returns></returns>
        public ISicsMessage Publish<TMessage>(string virtualRouter, ExchangeTypes exchangeType, string routing_key, TMessage message, System.Guid messageId, params string[] tagging)
        {
            var msg = CreateSicsMessage<MsgCommand_Publish>();

            // This replaces the Id that CreateSicsMessage assigned, so the caller's messageId is
            // the one that goes on the wire.
            msg.Id = messageId;
            msg.VirtualRouter = virtualRouter;
            msg.ExchangeType = exchangeType;
            msg.Routing_Key = routing_key;

            // Strings are handled apart from other objects: the text goes in through
            // BodyFromString, not through object serialization. A null string message throws here,
            // because ToString is called on it.
            if (typeof(TMessage) == typeof(string))
            {
                msg.BodyFromString(message.ToString());
            }
            else
            {
                msg.BodyFromObject(message);
            }

            msg.Tag = GetTagging(tagging);
            return SendMessage(msg);
        }

        /// <summary>
        /// Publish a message
        /// </summary>
        /// <param name="message">The message to publish (MsgCommand_Publish).</param>
        /// <returns></returns>
        public ISicsMessage Publish(ISicsMessage message)
        {
            // A message that is not a MsgCommand_Publish becomes null after the cast.
            // PrepareMessage still runs on the original reference, and SendMessage then receives
            // null.
            var msg = message as MsgCommand_Publish;
            PrepareMessage(message);

            return SendMessage(msg);
        }

        /// <summary>
        /// Consume a message
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="targetName"></param>
        /// <param name="resultMessageCount"></param>
        /// <returns>
        /// MsgCommand_Ack Messages Property with consumed messages
        /// </returns>
        public ISicsMessage Consume(string virtualRouter, string targetName, int resultMessageCount, params string[] tagging)
        {
            // The defaults are: do not wait to fill the count, do not wait, a timeout of 0, no
            // body, and a new message id.
            return Consume(virtualRouter, targetName, false, resultMessageCount, false, 0, null, System.Guid.NewGuid(), tagging);
        }

        /// <summary>
        /// Consume a message
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="targetName"></param>
        /// <param name="resultMessageCount"></param>
        /// <returns>
        /// MsgCommand_Ack Messages Property with consumed messages
        /// </returns>
        public ISicsMessage Consume(string virtualRouter, string targetName, int resultMessageCount, bool wait, params string[] tagging)
        {
            return Consume(virtualRouter, targetName, false, resultMessageCount, wait, 0, null, System.Guid.NewGuid(), tagging);
        }

        /// <summary>
        /// Consume a message
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="targetName"></param>
        /// <param name="resultMessageCount"></param>
        /// <returns>
        /// MsgCommand_Ack Messages Property with consumed messages
        /// </returns>
        public ISicsMessage Consume(string virtualRouter, string targetName, bool waitForFillMessageCount, int resultMessageCount, bool wait, int waitTimeout, params string[] tagging)
        {
            return Consume(virtualRouter, targetName, waitForFillMessageCount, resultMessageCount, wait, waitTimeout, null, System.Guid.NewGuid(), tagging);
        }

        /// <summary>
        /// Consume a message
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="targetName"></param>
        /// <param name="resultMessageCount"></param>
        /// <returns>
        /// MsgCommand_Ack Messages Property with consumed messages
        /// </returns>
        public ISicsMessage Consume(string virtualRouter, string targetName, bool waitForFillMessageCount, int resultMessageCount, bool wait, int waitTimeout, byte[] message, System.Guid messageId, params string[] tagging)
        {
            // All Consume overloads end here. The reply is expected to carry the consumed messages
            // in its Ack.
            var msg = CreateSicsMessage<MsgCommand_Consume>();
            msg.Id = messageId;
            msg.VirtualRouter = virtualRouter;
            msg.TargetName = targetName;
            msg.WaitForFillMessageCount = waitForFillMessageCount;
            msg.ResultMessageCount = resultMessageCount;
            msg.WaitTimeOut = waitTimeout;
            msg.Wait = wait;
            msg.Body = message;
            msg.Tag = GetTagging(tagging);

            return SendMessage(msg);
        }
        #endregion
        #endregion
    }
}
