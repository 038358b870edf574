/*
 * The client connection surface. Open authenticates with any ICredentials object and can be
 * canceled. Close and LogOut end the session, and the certificate members manage the CA
 * certificate location and its download.
 */
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients.ExchangeClients;
using System.Threading;

namespace Garmedor.Sis.Sics.Interfaces.Clients
{
    public interface ISicsClient : ISicsClientPublishAndAwait, ISicsClientMessageDispatcher
    {
        bool IsConnected { get; }
        string SessionId { get; }
        bool IgnoreOwnMessages { get; set; }
        void SetCertificateFolder(string folder);
        void SetShouldDownloadCallback(System.Func<bool> shouldDownload);
        string GetCurrentCertificatePath();
        void LogOut(string token);
        Sics.Clients.HttpProxy.HttpClient HttpProxyClient { get; }
        /// <summary>
        /// With no token given, Open uses the default CancellationToken, which never cancels.
        /// </summary>
        OpenClientResult Open(Sics.Clients.ICredentials credentials, CancellationToken cancellationToken = default);
        void DeleteCurrentCaCertificate();
        void Close();
    }
}
