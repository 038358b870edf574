/*
 * Declares two publish overloads, one for an IcqlMessage and one for a raw string, each addressed
 * by a virtual router and a routing key.
 */
using System;
using Garmedor.Sis.Sics.Clients;

namespace Garmedor.Sis.Sics.Icql
{
    public interface IIcqlPublisher
    {
        void PublishIcql(IcqlMessage message, string virtualRouter, string routingKey, Guid? messageId = null, string[] tagging = null);

        void PublishIcql(string message, string virtualRouter, string routingKey, Guid? messageId = null, string[] tagging = null);
    }
}
