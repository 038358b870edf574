// Stands in for the router and the management server: a WebSocket/HTTPS server on 127.0.0.1 with certificates kept in a file beside the data file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace AcmpServer
{
    /// <summary>
    /// Accepts SICS WebSocket connections on "/" (SicsConnection), signs users in against the data
    /// file (UserStore) and answers ICQL requests (IcqlActions).
    /// </summary>
    public class Server
    {
        private WebApplication app;

        public UserStore Users { get; private set; }

        public IcqlActions Icql { get; } = new IcqlActions();

        /// <summary>
        /// The public-API handlers and their store, seeded from Data/ beside the program.
        /// </summary>
        public PublicApi Api { get; private set; }

        /// <summary>
        /// The node id and name the server reports in every ConnectionAck.
        /// </summary>
        public Guid NodeId { get; } = Guid.NewGuid();
        public string NodeName { get; } = "AcmpServer";
        public string SicsVersion { get; set; } = "1.7";

        /// <summary>
        /// The CA that signed the server certificate (made at the first start on a port, then read from the
        /// certificate file).
        /// </summary>
        public X509Certificate2 CaCertificate { get; private set; }

        public int Port { get; private set; }

        private X509Certificate2 certificate;

        private string certificateFile;

        /// <summary>
        /// Starts listening on 127.0.0.1 (port 0 takes a free one, see Port); dataFile defaults to
        /// users.json beside the program. The certificates for a given port are kept in certificates-PORT.pfx
        /// beside the data file; a free port is not the same at the next start, so it keeps none.
        /// </summary>
        public void Start(int port, string dataFile = null)
        {
            dataFile ??= Path.Combine(AppContext.BaseDirectory, "users.json");
            Users = UserStore.Load(dataFile);
            certificateFile = port == 0 ? null : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), $"certificates-{port}.pfx");
            Api = new PublicApi(Icql, new Store(Path.Combine(AppContext.BaseDirectory, "Data")));
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(new HttpsConnectionAdapterOptions { ServerCertificateSelector = (connection, name) => certificate ??= KeptCertificates() })));
            app = builder.Build();
            app.UseWebSockets();
            app.Map("/", async context =>
            {
                if (!context.WebSockets.IsWebSocketRequest)
                {
                    context.Response.StatusCode = StatusCodes.Status400BadRequest;
                    return;
                }
                using (var webSocket = await context.WebSockets.AcceptWebSocketAsync())
                {
                    await new SicsConnection(this, webSocket).Run(context.RequestAborted);
                }
            });
            // The CA is not sent in the TLS chain (it is its root); the server certificate names this address.
            app.MapGet("/ca.cer", () => Results.Bytes(CaCertificate.Export(X509ContentType.Cert), "application/pkix-cert"));
            // File transfer through the HTTP proxy: the client's session id comes in SICS-SESSIONID.
            app.MapMethods("/rest/{kind}/{id}/file", new[] { "GET", "PUT" }, async (HttpContext context, string kind, string id) =>
            {
                if (Users.FindSession(Guid.TryParse(context.Request.Headers["SICS-SESSIONID"], out var sessionId) ? sessionId : Guid.Empty) == null)
                {
                    return Results.Unauthorized();
                }
                if (!Api.Files.TryGetValue(kind, out var file) || !Guid.TryParse(id, out var guid))
                {
                    return Results.NotFound();
                }
                if (HttpMethods.IsGet(context.Request.Method))
                {
                    byte[] content;
                    lock (Api.Store)
                    {
                        content = file.Get(guid);
                    }
                    return content == null ? Results.NotFound() : Results.Bytes(content, "application/octet-stream");
                }
                using (var body = new MemoryStream())
                {
                    await context.Request.Body.CopyToAsync(body);
                    lock (Api.Store)
                    {
                        return file.Put(guid, body.ToArray()) ? Results.Ok() : Results.NotFound();
                    }
                }
            });
            app.StartAsync().GetAwaiter().GetResult();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Port = new Uri(address).Port;
            // A restart of this server keeps its certificates, as a router keeps its own.
            certificate ??= KeptCertificates();
        }

        /// <summary>
        /// Blocks until Ctrl+C or SIGTERM; Stop() then ends the server at once.
        /// </summary>
        public void WaitForShutdown() => app.Lifetime.ApplicationStopping.WaitHandle.WaitOne();

        public void Stop()
        {
            // Open connections are ended at once, as a router that goes down ends them.
            app?.StopAsync(new System.Threading.CancellationToken(true)).GetAwaiter().GetResult();
            app?.DisposeAsync().AsTask().GetAwaiter().GetResult();
            app = null;
        }

        /// <summary>
        /// The server certificate from the certificate file, made (and written there) when there is none;
        /// sets CaCertificate.
        /// </summary>
        private X509Certificate2 KeptCertificates()
        {
            var certificates = X509CertificateLoader.LoadPkcs12Collection(File.Exists(certificateFile) ? File.ReadAllBytes(certificateFile) : CreateCertificates(), null);
            CaCertificate = certificates.First(kept => kept.Subject == kept.Issuer);
            return certificates.First(kept => kept.Subject != kept.Issuer);
        }

        /// <summary>
        /// A CA and a server certificate for localhost and 127.0.0.1 signed by it, whose authority
        /// information access names where the CA's certificate can be fetched, as PKCS#12.
        /// </summary>
        private byte[] CreateCertificates()
        {
            var now = DateTimeOffset.UtcNow;
            var caKey = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var caRequest = new CertificateRequest("CN=AcmpServer stand-in CA", caKey, HashAlgorithmName.SHA256);
            caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            CaCertificate = caRequest.CreateSelfSigned(now.AddDays(-1), now.AddYears(1));

            var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("localhost");
            names.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            request.CertificateExtensions.Add(new X509AuthorityInformationAccessExtension(null, new[] { $"https://127.0.0.1:{Port}/ca.cer" }));
            using (var certificate = request.Create(CaCertificate, now.AddDays(-1), now.AddDays(90), Guid.NewGuid().ToByteArray()).CopyWithPrivateKey(key))
            {
                var pkcs12 = new X509Certificate2Collection { CaCertificate, certificate }.Export(X509ContentType.Pkcs12);
                if (certificateFile != null)
                {
                    File.WriteAllBytes(certificateFile, pkcs12);
                }
                return pkcs12;
            }
        }
    }
}
