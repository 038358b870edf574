using System;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using AcmpServer;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients.SimpleClients;
using Xunit;

namespace Garmedor.Tests.Sics
{
    /// <summary>
    /// The stand-in server on a free loopback port; clients trust the CA it made at start.
    /// </summary>
    public sealed class AcmpServerFixture : IDisposable
    {
        public AcmpServerFixture()
        {
            Server.Start(0);
            // SicsClient's static constructor sets its own default check, the app's
            // CertifacteValidationService then its own (kept as AppCheck); both must run before ours.
            RuntimeHelpers.RunClassConstructor(typeof(SicsClient).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Garmedor.Acmp.App.Libs.Services.CertifacteValidationService).TypeHandle);
            AppCheck = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
            {
                using (var trusted = new X509Chain())
                {
                    trusted.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                    trusted.ChainPolicy.CustomTrustStore.Add(Server.CaCertificate);
                    trusted.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    return trusted.Build(new X509Certificate2(certificate));
                }
            };
        }

        public Server Server { get; } = new Server();

        /// <summary>
        /// The app's own certificate check, which asks the user about an unknown server.
        /// </summary>
        public static RemoteCertificateValidationCallback AppCheck { get; private set; }

        public string Endpoint => $"wss://127.0.0.1:{Server.Port}";

        /// <summary>
        /// A client as the app creates it (AcmpService, SicsClientFactory).
        /// </summary>
        public SicsClient CreateClient()
        {
            return SicsClientFactory.GetRpcClient(Endpoint, false, false, "VCMN", null, new[] { "Garmedor.Components.ACMPApp." + Guid.NewGuid() }, NullLogger.Instance);
        }

        public void Dispose() => Server.Stop();
    }

    [CollectionDefinition(Name)]
    public class AcmpServerCollection : ICollectionFixture<AcmpServerFixture>
    {
        public const string Name = "AcmpServer";
    }
}
