/*
 * Creates an ISicsClient for an endpoint, a virtual router and an array of routing keys.
 */
using Garmedor.Sis.Sics.Interfaces.Clients;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface ISicsClientFactory
	{
		ISicsClient Create(string endpoint, string virtualRouter, string[] routingKeys);
	}
}
