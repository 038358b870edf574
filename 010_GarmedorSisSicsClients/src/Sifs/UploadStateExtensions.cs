/*
 * Classifies UploadState values, gives each one a readable description and maps server error codes
 * to upload states. IsSuccess treats the in-progress states, Finished and Canceled as non-errors.
 * Every other value, including any not listed, counts as an error through IsError. SifsClient's
 * HandleUpload uses MapToUploadState to turn a failed UploadResponse into the state reported to
 * callers.
 */
namespace Garmedor.Sis.Sics.Clients.Sifs
{
    using Interfaces.Sifs;

    public static class UploadStateExtensions
    {
        public static bool IsSuccess(this UploadState state)
        {
            switch (state)
            {
                case UploadState.Requesting:
                case UploadState.Sending:
                case UploadState.AwaitingAck:
                case UploadState.Finished:
                // Canceled counts as success here, so a cancelled upload is not classed as an
                // error.
                case UploadState.Canceled:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsError(this UploadState state)
        {
            // Defined as the exact negation of IsSuccess, so a state is never both a success and
            // an error.
            return !IsSuccess(state);
        }

        public static string GetDescription(this UploadState state)
        {
            switch (state)
            {
                case UploadState.Requesting:
                    return "Requesting upload slot";
                case UploadState.Sending:
                    return "Sending file.";
                case UploadState.AwaitingAck:
                    return "Awaiting acknowledgement for successful upload from server.";
                case UploadState.Finished:
                    return "Upload finished.";
                case UploadState.UnknownError:
                    return "Unknown error occurred.";
                case UploadState.ProtocolError:
                    return "Protocol error occurred.";
                case UploadState.NoAuthorization:
                    return "Not authorized for upload.";
                case UploadState.FileIdDoesNotExist:
                    return "Supplied file id unknown.";
                case UploadState.NotEnoughDiskSpace:
                    return "Not enough disk space on server available.";
                case UploadState.InternalServerError:
                    return "Error uploading file on server side. See server log for detailed information.";
                case UploadState.ChecksumMismatch:
                    return "File checksum on server not matching.";
                case UploadState.Canceled:
                    return "Upload canceled.";
                case UploadState.ConnectionError:
                    return "There was a problem with the connection.";
                // Reached only by values outside the declared cases.
                default:
                    return "Unknown UploadState, should never happen.";
            }
        }

        /// <summary>
        /// Five error codes map to their matching states; every other code, Success included,
        /// becomes UnknownError, and the shown caller passes only codes that are not Success.
        /// </summary>
        public static UploadState MapToUploadState(this SifsErrorCode errorCode)
        {
            switch (errorCode)
            {
                case SifsErrorCode.NoAuthorization:
                    return UploadState.NoAuthorization;
                case SifsErrorCode.FileIdDoesNotExist:
                    return UploadState.FileIdDoesNotExist;
                case SifsErrorCode.NotEnoughDiskSpace:
                    return UploadState.NotEnoughDiskSpace;
                case SifsErrorCode.InternalError:
                    return UploadState.InternalServerError;
                case SifsErrorCode.ChecksumMismatch:
                    return UploadState.ChecksumMismatch;
                default:
                    return UploadState.UnknownError;
            }
        }
    }
}
