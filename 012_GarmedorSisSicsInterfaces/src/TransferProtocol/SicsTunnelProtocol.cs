using System;
using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Serialization;

namespace Garmedor.Sis.Sics.Interfaces.TransferProtocol
{
    /// <summary>
    /// The envelope of one WebSocket frame (itself serialized with SicsMessageSerializers): the
    /// message's id, session and flags, the concrete message type and the serialized message.
    /// The message is encrypted when a non-empty key is given.
    /// </summary>
    public class SicsTunnelProtocol : ISicsTunnelProtocol
    {
        public Guid Id { get; set; }
        public Guid Session { get; set; }
        public bool Encrypted { get; set; }
        public bool Compressed { get; set; }

        /// <summary>
        /// Type name of the carried message (GetSerializableTypeName); only ISicsMessage types are
        /// rebuilt.
        /// </summary>
        public string MessageType { get; set; }

        public byte[] Transfer { get; set; }

        public SicsTunnelProtocol()
        {
        }

        /// <summary>
        /// Copies id, session and the Encrypted/Compressed flags of the message.
        /// </summary>
        public SicsTunnelProtocol(ISicsMessage msg)
        {
            Id = msg.Id;
            Session = msg.Session;
            Encrypted = msg.Encrypted;
            Compressed = msg.Compressed;
        }

        public ISicsMessage GetTransfer(bool compressed) => GetTransfer(compressed, Guid.Empty, Guid.Empty);

        public ISicsMessage GetTransfer(bool compressed, Guid kv, Guid iv)
        {
            var type = Type.GetType(MessageType, true);
            if (!typeof(ISicsMessage).IsAssignableFrom(type))
            {
                throw new InvalidOperationException($"'{MessageType}' is no SICS message.");
            }
            return (ISicsMessage)SicsMessageSerializers.DeserializeObjectToType(type, Transfer, compressed, Key(kv), Key(iv, kv));
        }

        public void SetTransfer(ISicsMessage msg, bool compress) => SetTransfer(msg, compress, Guid.Empty, Guid.Empty);

        public void SetTransfer(ISicsMessage msg, bool compress, Guid kv, Guid iv)
        {
            Compressed = compress;
            Encrypted = kv != Guid.Empty;
            MessageType = msg.GetType().GetSerializableTypeName();
            Transfer = msg.SerializeObject(compress, Key(kv), Key(iv, kv));
        }

        ISicsMessage ISicsTunnelProtocol.GetTransfer(Guid kv, Guid iv, bool compressed) => GetTransfer(compressed, kv, iv);

        void ISicsTunnelProtocol.SetTransfer(ISicsMessage msg, Guid kv, Guid iv, bool compress) => SetTransfer(msg, compress, kv, iv);

        private static Guid? Key(Guid value, Guid? kv = null) => (kv ?? value) == Guid.Empty ? (Guid?)null : value;
    }
}
