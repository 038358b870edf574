/*
 * Reasons for refusing a connection, numbered from 1, so zero matches no named value.
 */
namespace Garmedor.Sis.Sics.Interfaces.ServicePorts
{
    public enum ConnectionRefusedErrorCode
    {
        MissingHeaderPart = 1,
        InvalidHeaderPart,
        NotAuthenticated,
        NotAuthorized,
        Unknown,
        IpBlocked,
        NotLicensed
    }
}
