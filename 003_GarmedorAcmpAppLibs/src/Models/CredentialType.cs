/*
 * Tells apart logging in with ACMP credentials and logging in with domain credentials.
 */
using System.Diagnostics.CodeAnalysis;

namespace Garmedor.Acmp.App.Libs.Models
{
	public enum CredentialType
	{
		AcmpCredentials,
		DomainCredentials
	}
}
