/*
 * Declares how callers bind a handler to a message id and remove it again, either as a predicate
 * or as an action with autoRemove defaulting to true.
 */
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using System;

namespace Garmedor.Sis.Sics.Interfaces.Clients
{
    public interface ISicsClientMessageDispatcher
    {
        void RegisterMessageAction(System.Guid id, Func<ISicsMessage, bool> command);
        void RegisterMessageAction(System.Guid id, Action<ISicsMessage> command, bool autoRemove = true);
        void RemoveMessageAction(System.Guid id);
    }
}
