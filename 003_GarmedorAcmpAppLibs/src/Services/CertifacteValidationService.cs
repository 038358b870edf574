/*
 * When the class is first used, installs a process-wide TLS server certificate check through
 * ServicePointManager. A certificate with no policy errors is accepted as it is. Otherwise the
 * chain is rebuilt, trusting a locally stored CA file if one is set. A chain whose only failure is
 * a missing root can still be accepted by a callback. Such an acceptance raises a flag that
 * ShouldDownloadCertificate reports once and then clears.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using Garmedor.Sis.Sics.Clients.SimpleClients;

namespace Garmedor.Acmp.App.Libs.Services
{
	public static class CertifacteValidationService
	{
		/// <summary>
		/// Set by the validation callback when TrustCertificateCallback accepted a certificate;
		/// read and reset by ShouldDownloadCertificate.
		/// </summary>
		private static bool downloadCertificate = false;

		static CertifacteValidationService()
		{
			// WORKAROUND: Ensure static constructor of SicsClient is executed once before the ServerCertificateValidationCallback.
			RuntimeHelpers.RunClassConstructor( typeof( SicsClient ).TypeHandle );

			// Set validation callback
			ServicePointManager.ServerCertificateValidationCallback =
				new RemoteCertificateValidationCallback( CertificateValidationCallback );
		}

		internal static string LocalCaCertPath { get; set; }

		internal static Func<X509Certificate, bool> TrustCertificateCallback { get; set; }

		/// <summary>
		/// The flag is cleared on read, so each acceptance is reported as true at most once.
		/// </summary>
		public static bool ShouldDownloadCertificate()
		{
			if( downloadCertificate )
			{
				downloadCertificate = false;
				return true;
			}
			return false;
		}

		private static bool CertificateValidationCallback( object sender, X509Certificate serverCertificate,
			X509Chain unused, SslPolicyErrors sslPolicyErrors )
		{
			if( sslPolicyErrors != SslPolicyErrors.None )
			{
				X509Certificate2 localCaCert = null;
				var chain = new X509Chain();
				if( LocalCaCertPath != null && File.Exists( LocalCaCertPath ) )
				{
					// The local CA the user accepted earlier is the trusted root of the chain.
					localCaCert = new X509Certificate2( LocalCaCertPath );
					chain.ChainPolicy.ExtraStore.Add( localCaCert );
					chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
					chain.ChainPolicy.CustomTrustStore.Add( localCaCert );
				}
				// Revocation lists are not consulted, so building the chain does not depend on
				// reaching them.
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;

				// The certificate is recreated from its raw bytes because Build takes an
				// X509Certificate2.
				var success = chain.Build( new X509Certificate2( serverCertificate.GetRawCertData() ) );

				// The callback path applies only when PartialChain is the single status; any other
				// or additional status falls through to the final check.
				if( !success && chain.ChainStatus.Length == 1 )
				{
					var status = chain.ChainStatus[ 0 ].Status;
					if( status == X509ChainStatusFlags.PartialChain )
					{
						// With a local CA configured, a missing root means the server certificate
						// does not chain to that CA, and the callback is not consulted.
						if( localCaCert != null )
							return false;

						var trustCertificateCallback = TrustCertificateCallback;
						if( trustCertificateCallback != null && trustCertificateCallback.Invoke( serverCertificate ) )
						{
							downloadCertificate = true;
							return true;
						}
						return false;
					}
				}
				// A chain that builds successfully is still rejected when the host name did not
				// match.
				return success && ( sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch ) == 0;
			}

			// No policy errors means the default validation passed.
			return true;
		}

	}
}
