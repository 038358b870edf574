/*
 * Implements ISifsService by forwarding to one SifsClient built on the given SicsClient. Each
 * transfer or cancel call first opens the file protocol if it is not open, so callers never call
 * Open themselves, and Disconnect closes it only when it is open. SifsClient opens only while the
 * SICS connection is up, so a call made while that connection is down can still fail with "Not
 * currently connected."
 */
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces.Sifs.Protocol;
using Garmedor.Sis.Sics.Clients.SimpleClients;
using System;
using System.IO;

namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public class SifsService : ISifsService
    {
        private readonly ILogger logger;

        private readonly SifsClient sifs;

        public SifsService(SicsClient sics, ILogger logger)
        {
            this.logger = logger ?? throw new ArgumentNullException("logger");

            this.sifs = new SifsClient(sics, logger);
        }

        public int UploadFile(string fileId, Stream stream, UploadStatusChangedCallback onStatusChanged = null)
        {
            EnsureConnection();

            return sifs.UploadFile(fileId, stream, onStatusChanged);
        }

        public int UploadFile(string fileId, string sourcePath, UploadStatusChangedCallback onStatusChanged = null)
        {
            EnsureConnection();

            return sifs.UploadFile(fileId, sourcePath, onStatusChanged);
        }

        public int DownloadFile(string fileId, string destinationPath, DownloadStatusChangedCallback onStatusChanged = null)
        {
            EnsureConnection();

            return sifs.DownloadFile(fileId, destinationPath, onStatusChanged);
        }

        public void CancelOperation(int operationId)
        {
            EnsureConnection();

            sifs.CancelOperation(operationId);
        }

        public void CancelAllOperations()
        {
            EnsureConnection();

            sifs.CancelAllOperations();
        }

        /// <summary>
        /// Close also removes SifsClient's handler for the SICS connection-closed event.
        /// </summary>
        public void Disconnect()
        {
            if (sifs.IsConnected)
                sifs.Close();
        }

        /// <summary>
        /// Open does nothing while the SICS connection is down, so IsConnected may still be false
        /// after this returns.
        /// </summary>
        private void EnsureConnection()
        {
            if (!sifs.IsConnected)
                sifs.Open();
        }
    }
}
