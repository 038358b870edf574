/*
 * Serializable exception that carries only a message text and adds no fields.
 */
using System;

namespace Garmedor.Sis.Sics.Icql
{
    [Serializable]
    public class IcqlDispatcherRegistrationException : Exception
    {
        public IcqlDispatcherRegistrationException(string message) : base(message)
        {
        }
    }
}
