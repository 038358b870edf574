/*
 * Class attribute allowed once per class. IcqlHandlerAttribute.InitializePrimaryRight prefixes its
 * first right to each method's primary right, and its RequiresSentByTarget overrides the method's
 * setting. A null rights array becomes empty, but Default, built by the private constructor, has
 * null Rights.
 */
using System;

namespace Garmedor.Sis.Sics.Icql
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class IcqlHandlerClassAttribute : Attribute
    {
        public static readonly IcqlHandlerClassAttribute Default = new IcqlHandlerClassAttribute();

        private IcqlHandlerClassAttribute()
        {
        }

        public IcqlHandlerClassAttribute(params string[] rights)
        {
            Rights = rights ?? new string[] { };
        }

        public string[] Rights { get; }

        public bool RequiresFullAccess { get; set; }

        public bool RequiresSentByTarget { get; set; }
    }

}
