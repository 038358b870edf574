/*
 * Class attribute that may be repeated and is inherited by subclasses; it lists additional right
 * names, and a null list becomes empty.
 */
using System;

namespace Garmedor.Sis.Sics.Icql
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class IcqlRightsWithoutHandlerAttribute : Attribute
    {
        public string[] AdditionalRights { get; }

        public IcqlRightsWithoutHandlerAttribute(params string[] additionalRights)
        {
            AdditionalRights = additionalRights ?? new string[] { };
        }
    }

}
