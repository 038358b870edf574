/*
 * File transfers in which each upload or download returns an int operation id. That id is passed
 * to CancelOperation, and callbacks receive it as opId.
 */
using System.IO;

namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public interface ISifsService
    {
        int UploadFile(string fileId, Stream stream, UploadStatusChangedCallback onStatusChanged = null);
        int UploadFile(string fileId, string sourcePath, UploadStatusChangedCallback onStatusChanged = null);
        int DownloadFile(string fileId, string destinationPath, DownloadStatusChangedCallback onStatusChanged = null);

        void CancelOperation(int operationId);

        void Disconnect();

        void CancelAllOperations();
    }
}
