/*
 * Extension methods that send ICQL through a SICS client as topic publish messages tagged ICQL,
 * either without waiting or blocking for one answer. String overloads put the given text in the
 * body as it is. IcqlMessage overloads first render the envelope with ToIcql and set
 * LogIgnoreBodySpans from spans found for the message's log-ignore properties. The typed await
 * overload reads the answer as T, and failing that as NotAuthorizedMessage, which becomes
 * NotAuthorizedException; any other answer raises IcqlClientException. Each call uses the given id
 * or a new Guid, and that id appears in its log lines.
 */
using System;
using System.Threading;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Icql.Helper;
using Garmedor.Sis.Sics.Icql.Messages.UserManagement;
using Garmedor.Sis.Sics.Interfaces.Clients;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;
using Garmedor.Sis.Sics.Interfaces.UserManagement;

namespace Garmedor.Sis.Sics.Icql
{
    public static class SicsClientExtensions
    {
        /// <summary>
        /// Publishes the character-strung message as an ICQL message awaiting no answer.
        /// </summary>
        /// <param name="message">The message to publish.</param>
        public static void PublishIcql(this ISicsClientPublish sicsClient, string message, string virtualRouter,
            string routingKey, Guid? messageId = null,
            string[] tagging = null)
        {
            if (sicsClient == null)
            {
                throw new ArgumentNullException(nameof(sicsClient));
            }
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            // A caller-supplied id is kept; otherwise a new Guid becomes the message Id.
            messageId = messageId ?? Guid.NewGuid();

            var messageTag = "ICQL";
            if (tagging != null)
            {
                // Extra tags are joined with '|', so tagging {"A","B"} gives "ICQL|A|B", which
                // IcqlMessage.IsIcqlMessage still matches by substring.
                messageTag += "|" + string.Join("|", tagging);
            }
            var sicsMessage = new MsgCommand_Publish
            {
                Id = messageId.Value,
                ExchangeType = ExchangeTypes.TOPIC,
                VirtualRouter = virtualRouter,
                Routing_Key = routingKey,
                Tag = messageTag
            };
            // String input is placed in the body without any XML check, so malformed text is
            // published as given.
            sicsMessage.BodyFromString(message);

            sicsClient.Publish(sicsMessage);
        }

        /// <summary>
        /// Publishes the character-strung message as an ICQL message awaiting no answer.
        /// </summary>
        /// <param name="message">The message to publish.</param>
        public static void PublishIcql(this ISicsClientPublish sicsClient, ILogger logger, string message,
            string virtualRouter, string routingKey, Guid? messageId = null,
            string[] tagging = null)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            // messageId may still be null here, so the logged id is blank while the inner overload
            // generates the real one.
            logger.LogDebug($"[MID={messageId}] Publishing IcqlMessage awaiting no answer.");
            PublishIcql(sicsClient, message, virtualRouter, routingKey, messageId, tagging);
        }

        /// <summary>
        /// Publishes the ICQL message awaiting no answer.
        /// </summary>
        /// <param name="message">The ICQL message to publish.</param>
        public static void PublishIcql(this ISicsClientPublish sicsClient, ILogger logger, IcqlMessage message,
            string virtualRouter, string routingKey, Guid? messageId = null,
            string[] tagging = null, int timeout = 10000, int version = 0)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            messageId = messageId ?? Guid.NewGuid();
            // Throws InvalidOperationException for a message type without IcqlMessageAttribute,
            // before anything is published.
            IcqlMessage.GetSequenceAndAction(message.GetType(), out var sequence, out var action);
            logger.LogDebug(
                $"[MID={messageId}] Publishing IcqlMessage awaiting no answer: Sequence '{sequence}', Action '{action}'");
            var sicsMessage = CreatePublishMessage(message, virtualRouter, routingKey, messageId, tagging, timeout,
                version);

            sicsClient.Publish(sicsMessage);
        }

        /// <summary>
        /// Publishes the character-strung message as an ICQL message and blocks until the answer is received.
        /// </summary>
        /// <param name="message">The message to publish.</param>
        public static string PublishIcqlAndAwaitAnswer(this ISicsClientPublishAndAwait sicsClient, ILogger logger,
            string message, string virtualRouter,
            string routingKey, Guid? messageId = null, string[] tagging = null, int timeout = 10000,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (sicsClient == null)
            {
                throw new ArgumentNullException(nameof(sicsClient));
            }
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            // Tag and message are built the same way as in the fire-and-forget string overload;
            // only the publish call differs.
            messageId = messageId ?? Guid.NewGuid();

            var messageTag = "ICQL";
            if (tagging != null)
            {
                messageTag += "|" + string.Join("|", tagging);
            }
            var sicsMessage = new MsgCommand_Publish
            {
                Id = messageId.Value,
                ExchangeType = ExchangeTypes.TOPIC,
                VirtualRouter = virtualRouter,
                Routing_Key = routingKey,
                Tag = messageTag
            };
            sicsMessage.BodyFromString(message);

            logger.LogDebug($"[MID={messageId}] Publishing IcqlMessage awaiting answer.");
            // A null answer and an answer that is not IMessageWithBody both end in
            // IcqlClientException.
            if (!(sicsClient.PublishAndAwaitAnswer(sicsMessage, timeout, cancellationToken) is
                IMessageWithBody answer))
            {
                throw new IcqlClientException($"[MID={messageId}] Received response with no body.");
            }
            var response = answer.BodyToString();
            logger.LogDebug($"[MID={messageId}] Received IcqlMessage response.");
            return response;
        }

        /// <summary>
        /// Publishes the ICQL message and blocks until the answer is received.
        /// </summary>
        /// <param name="message">The ICQL message to publish.</param>
        public static T PublishIcqlAndAwaitAnswer<T>(this ISicsClientPublishAndAwait sicsClient, ILogger logger,
            IcqlMessage message, string virtualRouter,
            string routingKey, Guid? messageId = null, string[] tagging = null,
            int timeout = 10000, int version = 0,
            CancellationToken cancellationToken = default(CancellationToken)) where T : IcqlMessage, new()
        {
            if (sicsClient == null)
            {
                throw new ArgumentNullException(nameof(sicsClient));
            }
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            // The id is filled in first because CreatePublishMessage reads messageId.Value and the
            // log prefix needs it.
            messageId = messageId ?? Guid.NewGuid();

            var prefix = $"[MID={messageId}]";
            var sicsMessage = CreatePublishMessage(message, virtualRouter, routingKey, messageId, tagging, timeout,
                version);
            IcqlMessage.GetSequenceAndAction(message.GetType(), out var sequence, out var action);
            logger.LogDebug(
                prefix +
                $" Publishing IcqlMessage awaiting answer: Sequence '{sequence}', Action '{action}'");
            IMessageWithBody answer = null;
            // Times only the round trip, labelled with the id prefix; the using block disposes the
            // timer even when the call throws.
            using (logger.Time(prefix))
            {
                answer = sicsClient.PublishAndAwaitAnswer(sicsMessage, timeout, cancellationToken) as IMessageWithBody;
            }
            if (answer == null)
            {
                throw new IcqlClientException(
                    $"{prefix} Received response with no body.");
            }
            var icqlResponse = answer.BodyToString();
            // A response that is not well-formed XML throws here from XElement.Parse instead of
            // being logged.
            var icqlElement = IcqlMessage.Parse(icqlResponse);
            // The expected type is tried first. A reply with other sequence or action names fails
            // without logging, while a matching one that does not deserialize is logged; both fall
            // through.
            if (IcqlMessage.TryGetMessage<T>(icqlElement, logger, out var icqlMessage))
            {
                IcqlMessage.GetSequenceAndAction(icqlMessage.GetType(), out var responseSequence,
                    out var responseAction);
                logger.LogDebug(
                    $"{prefix} Received IcqlMessage response: Sequence '{responseSequence}', Action '{responseAction}'.");
                return icqlMessage;
            }
            if (IcqlMessage.TryGetMessage<NotAuthorizedMessage>(icqlElement, logger,
                out var notAuthorizedMessage))
            {
                logger.LogError(
                    $"{prefix} Received insufficient rights response.");
                var errorText = $"Insufficient rights received as response to message '{messageId}'.";
                // Missing rights appear in the error text only when the result is InsufficientRights.
                if (notAuthorizedMessage.Result == AuthorizationResult.InsufficientRights)
                {
                    errorText += " Missing rights: " + string.Join(", ", notAuthorizedMessage.MissingRights);
                }
                // The exception carries the request's id, not one from the reply; a null
                // MissingRights list becomes empty inside it.
                throw new NotAuthorizedException(errorText, messageId.Value, notAuthorizedMessage.Result,
                    notAuthorizedMessage.MissingRights);
            }
            // Reached when the reply is XML but matches neither T nor NotAuthorizedMessage.
            logger.LogError($"{prefix} The response received is of an unknown type.");
            throw new IcqlClientException(
                $"The response received for message '{messageId}' is of an unknown type.");
        }

        /// <summary>
        /// messageId must have a value, because .Value throws InvalidOperationException on null;
        /// both public callers assign one first.
        /// </summary>
        private static MsgCommand_Publish CreatePublishMessage(string message, string virtualRouter, string routingKey,
            Guid? messageId,
            string[] tagging, int timeout, int version, string[] logIgnoreProperties)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            var messageTag = "ICQL";
            if (tagging != null)
            {
                messageTag += "|" + string.Join("|", tagging);
            }
            var sicsMessage = new MsgCommand_Publish
            {
                Id = messageId.Value,
                ExchangeType = ExchangeTypes.TOPIC,
                VirtualRouter = virtualRouter,
                Routing_Key = routingKey,
                Tag = messageTag
            };
            // When TryParseXml succeeds, the spans it returns are stored as an array on the
            // message; when it fails, the body is still sent without them.
            if (SicsMessageHelper.TryParseXml(message, logIgnoreProperties, out var logIgnoreSpans))
            {
                sicsMessage.LogIgnoreBodySpans = logIgnoreSpans.ToArray();
            }
            sicsMessage.BodyFromString(message);

            return sicsMessage;
        }

        private static MsgCommand_Publish CreatePublishMessage(IcqlMessage message, string virtualRouter,
            string routingKey, Guid? messageId,
            string[] tagging, int timeout, int version)
        {
            // Log-ignore properties are read from the message object, then passed along with its
            // rendered ICQL string, in which the spans are looked up.
            var logIgnoreProperties = SicsMessageHelper.GetLogIgnoreProperties(message);
            return CreatePublishMessage(message.ToIcql(version), virtualRouter, routingKey, messageId, tagging, timeout,
                version, logIgnoreProperties);
        }
    }
}
