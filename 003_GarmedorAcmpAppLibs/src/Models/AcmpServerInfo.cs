/*
 * Immutable snapshot of a version 1 server-info response: ids, name, port and the routing and
 * virtual-router lists go into read-only properties, and the four version parts are combined into
 * one System.Version.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace Garmedor.Acmp.App.Libs.Models
{
	public class AcmpServerInfo
	{
		public Guid ServerId { get; }
		public string ServerName { get; }
		public int ServerPort { get; }
		public Version ServerVersion { get; }
		public int PublicApiBuild { get; }
		public IReadOnlyList<string> RoutingKeys { get; }
		public IReadOnlyList<string> VirtualRouters { get; }

		public AcmpServerInfo(TGetACMPServerInfoResponse_V1 message)
		{
			ServerId = message.ServerId;
			ServerName = message.ServerName;
			ServerPort = message.ServerPort;
			ServerVersion = new Version(message.MajorVersion, message.MinorVersion, message.PatchLevel, message.BuildNumber);
			PublicApiBuild = message.PublicAPIBuildNumber;
			RoutingKeys = message.RoutingKeys;
			VirtualRouters = message.VirtualRouter;
		}
	}
}
