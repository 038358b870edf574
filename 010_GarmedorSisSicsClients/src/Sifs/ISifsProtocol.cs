/*
 * A byte transport: open it, send data, receive through DataReceived, then close.
 */
using System;

namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public interface ISifsProtocol
    {
        Action<byte[]> DataReceived { get; set; }

        void Open();

        void Close();

        void Send(byte[] data);

        void Send(byte[] data, int offset, int length);
    }
}
