/*
 * Sends HTTP requests to the endpoint of a connected SicsClient by rewriting each request before
 * it goes to one inner System.Net.Http.HttpClient. SendAsync first requires a relative request URI
 * and no SICS routing headers. It then resolves the URI against the SICS endpoint with the scheme
 * forced to https. Finally it adds the routing key, the virtual router and the client's current
 * session id as headers.
 */
using Garmedor.Sis.Sics.Clients.SimpleClients;
using System;
using System.Net.Http;
using System.Net.Security;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace Garmedor.Sis.Sics.Clients.HttpProxy
{
    public class HttpClient
    {
        private readonly SicsClient sicsClient;

        /// <summary>
        /// There is one inner client per instance, limited to TLS 1.2, and it hands certificate
        /// checks to the process-wide ServicePointManager callback.
        /// </summary>
        private readonly System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient(new HttpClientHandler
        {
            SslProtocols = SslProtocols.Tls12,
            ServerCertificateCustomValidationCallback = System.Net.ServicePointManager.ServerCertificateValidationCallback.Invoke
        });

        public HttpClient(SicsClient sicsClient)
        {
            this.sicsClient = sicsClient ?? throw new ArgumentNullException("sicsClient");
        }

        public Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage httpRequest,
            string virtualRouter,
            string routingKey,
            HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (httpRequest.RequestUri.IsAbsoluteUri)
            {
                throw new InvalidOperationException("Because the endpoint gets overridden, the request uri needs to be relative");
            }
            else if (httpRequest.Headers.Contains("SICS-ROUTINGKEY") ||
                httpRequest.Headers.Contains("SICS-VIRTUALROUTER") ||
                httpRequest.Headers.Contains("SICS-SESSIONID"))
            {
                throw new InvalidOperationException("The request contains one of the following headers which would be overridden: 'SICS-ROUTINGKEY', 'SICS-VIRTUALROUTER', 'SICS-SESSIONID'");
            }

            var endpointUri = new UriBuilder(sicsClient.Endpoint);
            endpointUri.Scheme = Uri.UriSchemeHttps;

            httpRequest.RequestUri = new Uri(new Uri(endpointUri.ToString()), httpRequest.RequestUri);
            // The request is changed in place, so sending the same message a second time fails the
            // absolute-URI check above.
            httpRequest.Headers.Add("SICS-ROUTINGKEY", routingKey);
            httpRequest.Headers.Add("SICS-VIRTUALROUTER", virtualRouter);
            httpRequest.Headers.Add("SICS-SESSIONID", sicsClient.SessionId);

            return httpClient.SendAsync(httpRequest, httpCompletionOption, cancellationToken);
        }
    }
}
