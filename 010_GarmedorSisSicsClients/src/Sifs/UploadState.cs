/*
 * Upload states numbered from 0 in declaration order. AwaitingAck sits between Sending and
 * Finished.
 */
namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public enum UploadState
    {
        Requesting = 0,
        Sending,
        AwaitingAck,
        Finished,
        UnknownError,
        ProtocolError,
        NoAuthorization,
        FileIdDoesNotExist,
        NotEnoughDiskSpace,
        InternalServerError,
        ChecksumMismatch,
        Canceled,
        ConnectionError
    }
}
