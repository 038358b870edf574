/*
 * Class attribute naming the sequence and action elements that wrap a message type's XML inside
 * the ICQL envelope.
 */
using System;

namespace Garmedor.Sis.Sics.Icql
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class IcqlMessageAttribute : Attribute
    {
        public string Sequence { get; }

        public string Action { get; }

        public IcqlMessageAttribute(string sequence, string action)
        {
            Sequence = sequence;
            Action = action;
        }
    }
}
