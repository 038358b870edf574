using System;
using System.Net;
using System.Text;
using System.Threading;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.TcpService;
using Garmedor.Sis.Sics.Interfaces.TransferProtocol;
using Garmedor.Sis.Sics.Interfaces.Serialization;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients
{
    /// <summary>
    /// Exchange connector that sends every message as a binary POST to the server's SICS path, one
    /// WebClient per call.
    /// </summary>
    internal class ExchangeHttpClient : ExchangeClient
    {
        internal ExchangeHttpClient(string endpoint, bool encrypted, bool compressed)
            : base(endpoint, encrypted, compressed)
        {
            // Replaces the process-wide validation callback, so it affects every HTTPS call in the
            // process; a certificate is accepted only when there are no policy errors.
            ServicePointManager.ServerCertificateValidationCallback =
                delegate (object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                    System.Security.Cryptography.X509Certificates.X509Chain chain,
                    System.Net.Security.SslPolicyErrors sslPolicyErrors)
                {
                    return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
                };
        }

        internal override string CallbackTargetType => "Queue";

        public override ISicsMessage GetEncryptedSession(ISicsMessage msg)
        {
            var encryptedMessage = new SicsTunnelProtocol(msg);
            encryptedMessage.SetTransfer(msg, msg.Compressed);
            using (var client = GetWebClient())
            {
                // The request message travels inside a tunnel wrapper, and the reply is expected
                // to be a tunnel wrapper too. A null deserialisation result returns null, leaving
                // the remote node fields untouched.
                var responseData = client.UploadData(Endpoint + "/SICS", "POST", 
                    SicsMessageSerializers.SerializeObject(encryptedMessage));
                var response = SicsMessageSerializers.DeserializeObjectAsType<SicsTunnelProtocol>(responseData);
                if (response == null)
                    return null;
                var responseMessage = response.GetTransfer(response.Compressed);
                RaiseOnMessage(responseMessage);
                // The remote node identity is taken from the reply's source fields, so it tracks
                // whoever answered the session request.
                this.Remote_Node_Id = responseMessage.Source_Node_Id;
                this.Remote_Node_Name = responseMessage.Source_Node_Name;
                return responseMessage;
            }
        }

        protected override void SendBytes(byte[] bytes)
        {
            using(var client = GetWebClient())
            {
                // ReSharper disable once UnusedVariable
                var responseData = client.UploadData(Endpoint + "/SICS", "POST", bytes);
            }
        }

        protected override byte[] SendAndReceiveBytes(byte[] bytes)
        {
            using (var client = GetWebClient())
            {
                return client.UploadData(Endpoint + "/SICS", "POST", bytes);
            }
        }

        private WebClient GetWebClient()
        {
            return new WebClient
            {
                Encoding = Encoding.UTF8,
                Headers =
                {
                    {"Content-Type", "application/octet-stream" },
                    {"Cache-Control", "no-cache" }
                }
            };
        }

        protected override OpenClientResult OpenClient(ICredentials credentials, CancellationToken cancellationToken = default)
        {
            using (var client = GetWebClient())
            {
                // The handshake posts an empty body and expects a pipe-separated text reply of at
                // least six fields. Field 2 must parse as a Guid and field 5 is the node name,
                // otherwise this throws before the connection is marked opened.
                var result = client.UploadData(Endpoint + "/SICSHANDSHAKE", "POST", Array.Empty<byte>());
                var remote = UTF8Encoding.UTF8.GetString(result).Split('|');
                this.Remote_Node_Id = Guid.Parse(remote[2]);
                this.Remote_Node_Name = remote[5];
                OnConnectionOpened();
            }
            return new OpenClientResult();
        }
    }

}
