using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Returns the identity, address port, versions and routing details of the server.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetACMPServerInfoResponse")]
    public class TGetACMPServerInfoResponse_V1 : PublicApiResponse
    {
        #region " Properties "

        /// <summary>
        /// <para>ID of the server (uuid)</para>
        /// </summary>
        public AcmpGuid ServerId { get; set; }

        /// <summary>
        /// <para>Name of the server.</para>
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// <para>Port of the server.</para>
        /// </summary>
        public int ServerPort { get; set; }

        /// <summary>
        /// <para>Version data of the server.</para>
        /// </summary>
        public int MajorVersion { get; set; }
        /// <summary>
        /// Minor part of the server version.
        /// </summary>
        public int MinorVersion { get; set; }
        /// <summary>
        /// Patch part of the server version.
        /// </summary>
        public int PatchLevel { get; set; }
        /// <summary>
        /// Build part of the server version.
        /// </summary>
        public int BuildNumber { get; set; }
        /// <summary>
        /// Build number of the public interface, reported apart from the server build.
        /// </summary>
        public int PublicAPIBuildNumber { get; set; }

        /// <summary>
        /// <para>A list of routing keys.</para>
        /// </summary>
        public List<string> RoutingKeys { get; set; }

        /// <summary>
        /// <para>A list of virtual routers.</para>
        /// </summary>
        public List<string> VirtualRouter { get; set; }

        #endregion
    }
}
