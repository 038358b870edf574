/*
 * Lists the four possible outcomes of an authorization attempt.
 */
namespace Garmedor.Sis.Sics.Interfaces.Authorization
{
    public enum AuthorizeResult
    {
        Success,
        Failure,
        CredentialsIncorrect,
        InterSicsConnectionUnavailable
    }
}
