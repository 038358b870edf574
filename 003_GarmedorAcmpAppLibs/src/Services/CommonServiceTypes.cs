using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.LoginCache;
using Garmedor.Acmp.App.Libs.Models;
using System.Security.Cryptography.X509Certificates;

namespace Garmedor.Acmp.App.Libs.Services
{
	public delegate ILoginCachingService GetCachingService();
	public delegate ICommandVersionService GetCommandVersionService();
	/// <summary>
	/// Called when a request fails because the user is not authenticated.
	/// </summary>
	public delegate void UnauthentificatedAction();

	/// <summary>
	/// Defines that a certificate must be trusted before it can be used to authenticate with the server.
	/// </summary>
	/// <param name="certificate">Certificate to validate</param>
	/// <returns><c>true</c> if the certificate shall be trusted, <c>false</c> otherwise</returns>
	public delegate bool TrustCertificatePredicate(X509Certificate certificate);
}
