/*
 * Lists the outcomes a login attempt can report, including an access-group refusal.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public enum LoginResult
	{
		Successful,
		IncorrectCredentials,
		Undefined,
		ADUserNotInAccessGroup,
	}
}
