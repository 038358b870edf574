/*
 * Extension methods that keep a value in a message's CallbackData string as XML. The value is read
 * back either into a generic type with a parameterless constructor or into a type supplied at
 * runtime.
 */
using System;
using Garmedor.Serialization;

namespace Garmedor.Sis.Sics.Icql
{
    public static class IIcqlMessageWithCallbackDataExtensions
    {
        public static T GetCallbackData<T>(this IIcqlMessageWithCallbackData message)
            where T : new()
        {
            return SerializationHelper.XmlDeserializeFromString<T>(message.CallbackData);
        }

        public static object GetCallbackData(this IIcqlMessageWithCallbackData message, Type type)
        {
            return SerializationHelper.XmlDeserializeFromString(message.CallbackData, type);
        }

        public static void SetCallbackData<T>(this IIcqlMessageWithCallbackData message, T value)
        {
            // Replaces any CallbackData already on the message.
            message.CallbackData = SerializationHelper.XmlSerializeToString(value);
        }
    }
}
