/*
 * Typed base for result handlers. Type exposes T for matching against a result's type. The object
 * overload casts to T, throwing InvalidCastException on a mismatch, before calling the typed
 * Handle.
 */
using System;
using Garmedor.Sis.Sics.Interfaces.Interfaces;

namespace Garmedor.Sis.Sics.Icql.ResultHandlers
{
    internal abstract class ResultHandler<T> : IResultHandler
    {
        public Type Type { get; } = typeof(T);

        public void Handle(object result, ISicsMessage sicsMessage,
            IcqlDispatcher.SendAnswerCallback sendAnswer)
        {
            Handle((T)result, sicsMessage, sendAnswer);
        }

        protected abstract void Handle(T result, ISicsMessage sicsMessage,
            IcqlDispatcher.SendAnswerCallback sendAnswer);
    }
}
