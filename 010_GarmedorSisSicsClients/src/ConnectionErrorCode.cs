/*
 * Reasons a connection attempt can fail, numbered from 1 so the default 0 names none.
 */
namespace Garmedor.Sis.Sics.Clients
{
    public enum ConnectionErrorCode
    {
        ConnectionRefused = 1,
        Timeout,
        EndpointNotAvailable,
        Error,
        Canceled,
        CertificateValidationFailed
    }
}
