namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public static class AuthorizationResultExtensions
    {
        public static bool IsAuthorized(this AuthorizationResult result) => result == AuthorizationResult.Success;
    }
}
