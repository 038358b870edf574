namespace Garmedor.Sis.Sics.Clients.Sifs
{
    using Interfaces.Sifs;

    public static class DownloadStateExtensions
    {
        /// <summary>
        /// Like MapToUploadState: codes without a matching state, including Success, give
        /// UnknownError.
        /// </summary>
        public static DownloadState MapToDownloadState(this SifsErrorCode errorCode)
        {
            switch (errorCode)
            {
                case SifsErrorCode.NoAuthorization:
                    return DownloadState.NoAuthorization;
                case SifsErrorCode.FileIdDoesNotExist:
                    return DownloadState.FileIdDoesNotExist;
                case SifsErrorCode.NotEnoughDiskSpace:
                    return DownloadState.NotEnoughDiskSpace;
                case SifsErrorCode.InternalError:
                    return DownloadState.InternalServerError;
                case SifsErrorCode.ChecksumMismatch:
                    return DownloadState.ChecksumMismatch;
                default:
                    return DownloadState.UnknownError;
            }
        }
    }
}
