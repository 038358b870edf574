using System;
using System.IO;
using System.Net.Sockets;

namespace Garmedor.Sis.Sics.Interfaces.TcpService
{
    /// <summary>
    /// One request over TCP: connects, writes the data as a frame (Int32 length, then the bytes),
    /// reads the answer frame and closes.
    /// </summary>
    public class AsynchronousClient
    {
        private readonly string host;
        private readonly int port;

        public AsynchronousClient(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        public byte[] Send(byte[] data)
        {
            using (var client = new TcpClient(host, port))
            using (var stream = client.GetStream())
            {
                WriteFrame(stream, data);
                return ReadFrame(stream);
            }
        }

        internal static void WriteFrame(Stream stream, byte[] data)
        {
            stream.Write(BitConverter.GetBytes(data.Length), 0, sizeof(int));
            stream.Write(data, 0, data.Length);
        }

        internal static byte[] ReadFrame(Stream stream)
        {
            var length = new byte[sizeof(int)];
            stream.ReadExactly(length);
            var data = new byte[BitConverter.ToInt32(length, 0)];
            stream.ReadExactly(data);
            return data;
        }
    }
}
