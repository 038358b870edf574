/*
 * Outcomes of an authentication attempt; Success is zero and therefore also the default value.
 */
namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public enum AuthenticationResult
    {
        Success,
        IncorrectCredentials,
        UserDisabled,
        Unknown,
        DomainDoesNotExist,
        UserBlocked,
        ADUserNotInAccessGroup,
        RemoteAuthenticationError,
        DomainDuplicated
    }
}
