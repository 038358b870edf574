/*
 * Outcomes of a rights check, with Success as zero and seven distinct failure reasons.
 */
namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public enum AuthorizationResult
    {
        Success,
        UserNotFound,
        UserDisabled,
        InsufficientRights,
        RightNotFound,
        NotSentByTarget,
        NotAuthenticated,
        UnauthorizedTarget
    }
}
