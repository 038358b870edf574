/*
 * Declares a handler, identified by a Type, that takes a result, its message and the dispatcher's
 * answer callback.
 */
using System;
using Garmedor.Sis.Sics.Interfaces.Interfaces;

namespace Garmedor.Sis.Sics.Icql.ResultHandlers
{
    internal interface IResultHandler
    {
        Type Type { get; }
        void Handle(object result, ISicsMessage sicsMessage, IcqlDispatcher.SendAnswerCallback sendAnswer);
    }
}
