/*
 * Handler attribute that adds settable Sequence and Action names to the inherited rights. Rights
 * come from constructor arguments and the names from named properties.
 */
using System;

namespace Garmedor.Sis.Sics.Icql
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RawIcqlHandlerAttribute : IcqlHandlerAttribute
    {
        private RawIcqlHandlerAttribute()
            : this(new string[] { })
        {
        }

        public RawIcqlHandlerAttribute(params string[] rights)
            : base(rights)
        {
        }

        public string Sequence { get; set; }

        public string Action { get; set; }
    }
}
