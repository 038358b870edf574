using Garmedor.Sis.Sics.Interfaces.Interfaces;
using System;

namespace Garmedor.Sis.Sics.Interfaces.TransferProtocol
{
    /// <summary>
    /// Interface/Abstract Class/Something else to handle file transfer through the Sics cloud.
    /// </summary>
    public interface ISicsTunnelProtocol
    {
        /// <summary>
        /// The kv and iv overloads take the keys for encrypted transfer. The other overloads carry
        /// only the compression flag.
        /// </summary>
        Guid Id { get; set; }
        Guid Session { get; set; }
        bool Encrypted { get; set; }
        bool Compressed { get; set; }

        ISicsMessage GetTransfer(bool compressed);
        ISicsMessage GetTransfer(Guid kv, Guid iv, bool compressed);

        void SetTransfer(ISicsMessage msg, bool compress);
        void SetTransfer(ISicsMessage msg, Guid kv, Guid iv, bool compress);
    }
}
