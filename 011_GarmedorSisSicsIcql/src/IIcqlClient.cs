/*
 * Describes a client that adds connection state, events for received messages and connection
 * changes, and a typed publish-and-await-answer call to publishing.
 */
using System;
using Garmedor.Sis.Sics.Clients;

namespace Garmedor.Sis.Sics.Icql
{
    public interface IIcqlClient : IIcqlPublisher
    {
        bool IsConnected { get; }

        string Username { get; }

        event EventHandler<IcqlMessageEventArgs> IcqlMessageReceived;

        event EventHandler ConnectionOpened;

        event EventHandler ConnectionClosed;

        T PublishIcqlAndAwaitAnswer<T>(IcqlMessage message, string virtualRouter, string routingKey, Guid? messageId = null, string[] tagging = null, int timeout = 10000, int version = 0) where T : IcqlMessage, new();
    }
}
