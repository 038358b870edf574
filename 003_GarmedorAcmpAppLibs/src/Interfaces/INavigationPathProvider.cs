/*
 * Maps identifiers to navigation paths picked by command version from (version, path) targets; one
 * GetRegisterPath overload also takes a fallback path.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Interfaces
{
	public interface INavigationPathProvider
	{
		void Register(string identifier, CommandVersion command, params (int version, string navigationPath)[] targets);
		string GetRegisterPath(string identifier);
		string GetRegisterPath(string identifier, string fallback);
		string GetPathByCommandVersion(CommandVersion command, params (int version, string navigationPath)[] targets);
	}
}
