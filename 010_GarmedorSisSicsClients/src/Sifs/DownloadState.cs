/*
 * File download states numbered from 0 in order, so adding a member in the middle would shift
 * every later value.
 */
namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public enum DownloadState
    {
        Requesting = 0,
        Receiving,
        Finished,
        UnknownError,
        NoAuthorization,
        FileIdDoesNotExist,
        NotEnoughDiskSpace,
        ChecksumMismatch,
        Canceled,
        InternalServerError
    }
}
