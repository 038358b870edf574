/*
 * Error codes for target creation, with Unknown as zero and so the default.
 */
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    public enum SicsVirtualRouterCreateTargetErrorCode
    {
        Unknown,
        TypeNotFound
    }
}
