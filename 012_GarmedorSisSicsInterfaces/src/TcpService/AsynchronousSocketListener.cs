using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Garmedor.Sis.Sics.Interfaces.Serialization;
using Garmedor.Sis.Sics.Interfaces.TransferProtocol;

namespace Garmedor.Sis.Sics.Interfaces.TcpService
{
    /// <summary>
    /// Listens on a port for tunnel frames (as AsynchronousClient sends them) and answers each
    /// with the tunnel that OnProcessCommand returns.
    /// </summary>
    public class AsynchronousSocketListener
    {
        private readonly TcpListener listener;

        public Func<SicsTunnelProtocol, SicsTunnelProtocol> OnProcessCommand { get; set; }

        public AsynchronousSocketListener(int port)
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            listener.Stop();
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
                {
                    return;
                }
                _ = Task.Run(() =>
                {
                    using (client)
                    using (var stream = client.GetStream())
                    {
                        var request = AsynchronousClient.ReadFrame(stream).DeserializeObjectAsType<SicsTunnelProtocol>();
                        AsynchronousClient.WriteFrame(stream, OnProcessCommand(request).SerializeObject());
                    }
                });
            }
        }
    }
}
