/*
 * Base type for ICQL messages, which travel as XML nested as ICQL root, then a sequence element,
 * then an action element, then the serialized message. Each concrete type takes its sequence and
 * action names from its IcqlMessageAttribute, which is read by reflection and cached per type.
 * ToIcql builds that envelope around the instance's XML. TryParse and TryGetMessage walk the same
 * nesting back, passing exceptions to a logger. IsIcqlMessage recognizes carrier publish messages
 * by their tag.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Linq;
using Garmedor.Logging;
using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;
using Garmedor.Utility.Extensions.Enumerable;
using Garmedor.Utility.Extensions.Safe;

namespace Garmedor.Sis.Sics.Icql
{
    [Serializable]
    public abstract class IcqlMessage
    {
        /// <summary>
        /// Shared across threads. A type without the attribute throws on every lookup, because the
        /// factory throws before anything is stored.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, IcqlMessageAttribute> TypeAttributes =
            new ConcurrentDictionary<Type, IcqlMessageAttribute>();

        private static IcqlMessageAttribute GetIcqlMessageAttribute(Type type)
        {
            return TypeAttributes.GetOrAdd(
                type,
                x =>
                {
                    // inherit: true lets a derived message type use a base class's attribute when
                    // it has none of its own.
                    var attribute = x.GetCustomAttributes(typeof(IcqlMessageAttribute), true).FirstOrDefault() as
                        IcqlMessageAttribute;
                    if (attribute == null)
                    {
                        throw new InvalidOperationException(
                            $"{nameof(IcqlMessageAttribute)} is missing for type {x}.");
                    }
                    return attribute;
                });
        }

        public static void GetSequenceAndAction<T>(out string sequence, out string action)
            where T : IcqlMessage
        {
            GetSequenceAndAction(typeof(T), out sequence, out action);
        }

        public static void GetSequenceAndAction(Type type, out string sequence, out string action)
        {
            var attribute = GetIcqlMessageAttribute(type);
            sequence = attribute.Sequence;
            action = attribute.Action;
        }

        public static string GetAction(Type type)
        {
            return GetIcqlMessageAttribute(type).Action;
        }

        public static XElement Parse(string xml)
        {
            return XElement.Parse(xml);
        }

        public static bool TryParse(string xml, ILogger logger, out XElement element)
        {
            var onException = GetLogExceptionAction(logger);
            return TryParse(xml, onException, out element);
        }

        public static bool TryGetMessage<T>(XElement icqlElement, ILogger logger, out T message)
            where T : IcqlMessage, new()
        {
            var onException = GetLogExceptionAction(logger);
            return TryGetMessage(icqlElement, onException, out message);
        }

        public static bool TryGetMessage<T>(string icql, ILogger logger, out T message)
            where T : IcqlMessage, new()
        {
            message = default(T);
            var onException = GetLogExceptionAction(logger);
            // Short-circuits: if the text does not parse, message stays default and the element
            // walk is skipped.
            return TryParse(icql, onException, out var element) &&
                   TryGetMessage(element, onException, out message);
        }

        private static Action<Exception> GetLogExceptionAction(ILogger logger)
        {
            return exception => logger.LogException(exception);
        }

        private static bool TryParse(string xml, Action<Exception> onException, out XElement element)
        {
            return xml.TryGet(Parse, onException, out element);
        }

        private static bool TryGetMessage<T>(XElement icqlElement, Action<Exception> onException, out T message)
            where T : IcqlMessage, new()
        {
            message = default(T);
            return TryGetMessageElement<T>(icqlElement, out var messageElement) &&
                   TryDeserialize(messageElement, onException, out message);
        }

        private static bool TryGetMessageElement<T>(XElement icqlElement, out XElement messageElement)
        {
            var attribute = GetIcqlMessageAttribute(typeof(T));
            // Both sides are upper-cased, so the match ignores case: an attribute action "Login"
            // finds an element named "LOGIN".
            var sequence = attribute.Sequence.ToUpper();
            var action = attribute.Action.ToUpper();
            // The root's own name is not checked. The walk needs a child named like the sequence,
            // a child of that named like the action, and then a child element of the action, which
            // is the message body. With sequence USER and action LOGIN,
            // <ICQL><USER><LOGIN><Body/></LOGIN></USER></ICQL> yields Body.
            if (icqlElement.Elements().TryGetFirst(e => e.Name.LocalName.ToUpper() == sequence, out var sequenceElement) &&
                sequenceElement.Elements().TryGetFirst(e => e.Name.LocalName.ToUpper() == action, out var actionElement) &&
                actionElement.Elements().TryGetFirst(out messageElement))
            {
                return true;
            }
            // Any failed step gives false with a null element, and nothing is reported to the
            // logger.
            messageElement = null;
            return false;
        }

        private static bool TryDeserialize<T>(XElement messageElement, Action<Exception> onException, out T message)
            where T : class, new()
        {
            return messageElement.TryGet(SerializationHelper.XmlDeserializeFromXElement<T>,
                e =>
                {
                    // Deserialization errors are wrapped in IcqlParseException naming the target
                    // type before being reported.
                    onException(new IcqlParseException($"Unable to parse ICQL as type '{typeof(T)}'.", e));
                },
                out message);
        }

        public static bool IsIcqlMessage(ISicsMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            // Only publish messages can carry ICQL; every other message kind yields false.
            return message is MsgCommand_Publish publish && IsIcqlMessage(publish);
        }

        private static bool IsIcqlMessage(MsgCommand_Publish publish)
        {
            if (publish == null)
            {
                throw new ArgumentNullException(nameof(publish));
            }
            // Case-sensitive substring test, so combined tags such as "ICQL|A" written by
            // SicsClientExtensions also match.
            return publish.Tag.Contains("ICQL");
        }

        private string ToIcqlActionData()
        {
            // This XML becomes the content of the action element in ToIcql.
            return SerializationHelper.XmlSerializeToString(this);
        }

        public string ToIcql(int version = 0)
        {
            var attribute = GetIcqlMessageAttribute(GetType());
            var majorSequence = attribute.Sequence;
            var action = attribute.Action;
            // Version 0 adds no attribute. Version 2 with sequence USER and action LOGIN gives
            // <ICQL><USER><LOGIN Version="2">…</LOGIN></USER></ICQL>. The names are inserted
            // unescaped, so they must be valid XML element names.
            var versionAttribute = version != 0 ? $" Version=\"{version}\"" : string.Empty;
            return "<ICQL>" +
                   $"<{majorSequence}>" +
                   $"<{action}{versionAttribute}>" +
                   ToIcqlActionData() +
                   $"</{action}>" +
                   $"</{majorSequence}>" +
                   $"</ICQL>";
        }

        protected IcqlMessage()
        {
        }
    }
}
