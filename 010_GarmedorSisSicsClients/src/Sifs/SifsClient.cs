/*
 * Transfers files to and from a SICS file service over an ISifsProtocol that it opens on top of an
 * already connected SicsClient. Each DownloadFile or UploadFile call takes a new operation id,
 * registers an OperationData entry under that id in dataCallbacks, sends a request and returns the
 * id at once. Every incoming message starts with an operation id; OnDataReceived looks it up and
 * runs that entry's callback, which drives the state machine in HandleDownload or HandleUpload.
 * DeallocateOperationData ends an operation by removing its entry, cancelling its token and
 * closing its stream. Upload chunks are sent on a background task.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces.Protocols;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Sis.Sics.Interfaces.Sifs;
using Garmedor.Sis.Sics.Interfaces.Sifs.Protocol;

using Garmedor.Sis.Sics.Clients.SimpleClients;

namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public sealed class SifsClient : IDisposable
    {
        /// <summary>
        /// True while a protocol object exists: OpenProtocol sets it and CloseProtocol clears it,
        /// including when the SICS connection closes.
        /// </summary>
        public bool IsConnected
        {
            get { return protocol != null; }
        }

        private ISifsProtocol protocol;

        private readonly SicsClient sicsClient;

        private readonly ILogger logger;

        /// <summary>
        /// Incremented with Interlocked, so the first operation gets id 1 and concurrent calls
        /// never get the same id.
        /// </summary>
        private int opIdCounter = 0;

        /// <summary>
        /// Holds live operations by id; the Allocate methods add entries and only
        /// DeallocateOperationData removes them.
        /// </summary>
        private readonly ConcurrentDictionary<int, OperationData> dataCallbacks = new ConcurrentDictionary<int, OperationData>();

        /// <summary>
        /// Serializes OnDataReceived, so the callbacks of all operations handle one message at a
        /// time.
        /// </summary>
        private readonly Object dataReceivedLock = new Object();

        public SifsClient(SicsClient sicsClient, ILogger logger = null)
        {
            if (logger == null)
                logger = NullLogger.Instance;

            this.sicsClient = sicsClient ?? throw new ArgumentNullException("sicsClient");
            this.logger = logger;
            // Lets the client drop its protocol when the underlying SICS connection closes;
            // Dispose removes this handler again.
            this.sicsClient.ConnectionClosed += SicsClient_ConnectionClosed;
        }

        private void OpenProtocol()
        {
            // Uses the SicsClient's endpoint and credentials; the factory throws on null values
            // and on any endpoint that is not of the Ws type.
            protocol = SifsProtocolFactory.GetProtocol(sicsClient.Endpoint, sicsClient.Username, sicsClient.Password, logger);
            // The handler is attached before Open, so messages that arrive as soon as the
            // connection is up still reach OnDataReceived.
            protocol.DataReceived = OnDataReceived;
            try
            {
                protocol.Open();
            }
            catch (SicsProtocolException ex)
            {
                // Resets protocol to null so that IsConnected is false after a failed open; the
                // thrown SifsClientException carries only the original message.
                CloseProtocol(true);

                logger.LogException(ex);

                throw new SifsClientException(ex.Message);
            }
        }

        /// <summary>
        /// No shown caller passes false, so Close is called on the protocol whenever one exists.
        /// </summary>
        private void CloseProtocol(bool disconnect = true)
        {
            if (protocol != null)
            {
                if (disconnect)
                    protocol.Close();
                // Detaching the handler keeps late messages from the old protocol from reaching
                // dataCallbacks.
                protocol.DataReceived = null;
                protocol = null;
            }
        }

        /// <summary>
        /// Does nothing while the SICS connection is down, which leaves IsConnected false, and it
        /// does not check whether a protocol is already open.
        /// </summary>
        public void Open()
        {
            if (sicsClient.IsConnected)
                OpenProtocol();
        }

        /// <summary>
        /// Operations still in dataCallbacks are neither cancelled nor removed here.
        /// </summary>
        public void Dispose()
        {
            sicsClient.ConnectionClosed -= SicsClient_ConnectionClosed;

            CloseProtocol();
        }

        public void Close()
        {
            Dispose();
        }

        private void SicsClient_ConnectionClosed()
        {
            CloseProtocol();
        }

        private void OnDataReceived(byte[] data)
        {
            lock (dataReceivedLock)
            {
                // Messages too short to hold an operation id are dropped.
                if (data.Length < sizeof(int))
                    return;

                // BitConverter reads in machine byte order, so on a little-endian machine the
                // bytes 05 00 00 00 give operation id 5; messages for unknown or finished ids are
                // ignored.
                var opId = BitConverter.ToInt32(data, 0);

                if (dataCallbacks.TryGetValue(opId, out OperationData opData))
                {
                    opData.Callback(data);
                }
            }
        }

        private DownloadOperationData AllocateDownloadOperationData(int opId, string prefix, FileStream fileStream, DownloadStatusChangedCallback onStatusChanged)
        {
            var opData = new DownloadOperationData(opId, prefix, fileStream, onStatusChanged);

            // Ids come from opIdCounter, so the key is always new and TryAdd succeeds.
            dataCallbacks.TryAdd(opId, opData);

            return opData;
        }

        private UploadOperationData AllocateUploadOperationData(int opId, string prefix, Stream stream, UploadStatusChangedCallback onStatusChanged)
        {
            var opData = new UploadOperationData(opId, prefix, stream, onStatusChanged);

            dataCallbacks.TryAdd(opId, opData);

            return opData;
        }

        /// <summary>
        /// Cancelling the token stops a running upload loop and makes later callbacks report
        /// Canceled; closing the stream releases the file, and errors from doing so are ignored.
        /// </summary>
        private void DeallocateOperationData(OperationData opData)
        {
            dataCallbacks.TryRemove(opData.OpId, out OperationData removedOpData);

            try { removedOpData.CancellationTokenSource.Cancel(); } catch (AggregateException) { }
            removedOpData.CancellationTokenSource.Dispose();
            try { removedOpData.Stream.Close(); } catch (Exception) { }
        }

        /// <summary>
        /// Returns the operation id right away; progress and the final state arrive only through
        /// onStatusChanged, which HandleDownload calls.
        /// </summary>
        public int DownloadFile(string fileId, string destinationPath, DownloadStatusChangedCallback onStatusChanged = null)
        {
            if (protocol == null)
                throw new SifsClientException("Not currently connected.");

            var opId = Interlocked.Increment(ref opIdCounter);
            var prefix = $"[OP:{opId}] ";

            logger.LogDebug($"{prefix}Requesting to download file ID \"{fileId}\" to path \"{destinationPath}\".");

            var state = DownloadState.Requesting;

            FileStream destinationStream = null;
            try
            {
                var destinationDirectory = Path.GetDirectoryName(destinationPath);
                // A bare file name has no directory part, so nothing is created and the file goes
                // to the current directory.
                if (!string.IsNullOrEmpty(destinationDirectory))
                    System.IO.Directory.CreateDirectory(destinationDirectory);
                // FileMode.Create truncates an existing file; read access is needed because the
                // finished download is read back to verify its checksum.
                destinationStream = File.Open(destinationPath, FileMode.Create, FileAccess.ReadWrite);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new SifsClientException($"No permissions to write to \"{Path.GetFullPath(destinationPath)}\".", ex);
            }
            catch (IOException ex)
            {
                throw new SifsClientException($"Unknown error creating file at \"{Path.GetFullPath(destinationPath)}\".", ex);
            }

            var opData = AllocateDownloadOperationData(opId, prefix, destinationStream, onStatusChanged);
            opData.Callback = data =>
                {
                    HandleDownload(opData, data);
                };

            // The Requesting status with 0 percent is reported before the request goes out, ahead
            // of any status from HandleDownload.
            if (onStatusChanged != null)
                onStatusChanged.Invoke(opId, state, 0);

            var request = new DownloadRequest(opId, fileId);

            protocol.Send(request.Serialize());

            return opId;
        }

        /// <summary>
        /// Runs under dataReceivedLock for each message of a download. In the Requesting state the
        /// message is a DownloadResponse that decides the next step; in the Receiving state it is a
        /// chunk written to the file. Each call ends by reporting the state and a percentage to
        /// OnStatusChanged.
        /// </summary>
        private void HandleDownload(DownloadOperationData opData, byte[] data)
        {
            // After CancelOperation the entry stays registered, so later messages for it land here
            // and are reported as Canceled.
            if (opData.IsCancellationRequested)
            {
                opData.OnStatusChanged?.Invoke(opData.OpId, DownloadState.Canceled, 0);

                return;
            }

            if (opData.State == DownloadState.Requesting)
            {
                var response = DownloadResponse.Deserialize(data);

                logger.LogDebug($"{opData.Prefix}{nameof(response.ErrorCode)}: {response.ErrorCode}.");

                if (response.ErrorCode == SifsErrorCode.Success)
                {
                    opData.FileLength = response.FileLength;
                    // A zero-length file needs no ack and no chunks, so it finishes at once as an
                    // empty file.
                    if (opData.FileLength != 0)
                    {
                        logger.LogDebug($"{opData.Prefix}{nameof(response.FileLength)}: {response.FileLength}");
                        opData.Checksum = response.Checksum;
                        logger.LogDebug($"{opData.Prefix}Checksum: {response.Checksum}");

                        var errorCode = SifsErrorCode.Success;

                        // The free space checked is that of the drive holding the destination
                        // file.
                        var available = new DriveInfo(opData.FilePath);
                        if (available.AvailableFreeSpace < opData.FileLength)
                        {
                            logger.LogError($"{opData.Prefix}Could not download file. Not enough disk space on \"{available.Name}\" available.");

                            opData.State = DownloadState.NotEnoughDiskSpace;

                            errorCode = SifsErrorCode.NotEnoughDiskSpace;
                        }

                        var ack = new DownloadAck(opData.OpId, errorCode);

                        logger.LogDebug($"{opData.Prefix}Sending ack. {nameof(ack.ErrorCode)}: {ack.ErrorCode}.");

                        // The server is answered even when space is short; in that case the
                        // operation then ends and its file is deleted.
                        protocol.Send(ack.Serialize());

                        if (errorCode == SifsErrorCode.Success)
                        {
                            // Reserves the full length up front; DownloadPayload.Unpack then
                            // writes the chunks into the same stream.
                            opData.Stream.SetLength(opData.FileLength);

                            opData.State = DownloadState.Receiving;
                        }
                        else
                        {
                            DeallocateOperationData(opData);

                            File.Delete(opData.FilePath);
                        }
                    }
                    else
                    {
                        opData.State = DownloadState.Finished;

                        DeallocateOperationData(opData);
                    }
                }
                else
                {
                    DeallocateOperationData(opData);

                    File.Delete(opData.FilePath);

                    // The state is set after deallocation so that the final report below carries
                    // the mapped error.
                    opData.State = response.ErrorCode.MapToDownloadState();
                }
            }
            else if (opData.State == DownloadState.Receiving)
            {
                opData.ChunkCount++;
                // Unpack returns the number of bytes it wrote, which advances ByteCount.
                opData.ByteCount += DownloadPayload.Unpack(data, opData.Stream);

                // Example: with FileLength 3000 and chunks of 1024, 1024 and 952 bytes, the
                // download finishes on the third chunk, when ByteCount reaches 3000.
                if (opData.ByteCount >= opData.FileLength)
                {
                    logger.LogDebug($"{opData.Prefix}Download finished. {opData.ChunkCount} chunks received.");

                    opData.State = DownloadState.Finished;

                    // Rewinds the stream so the checksum covers the whole written file.
                    opData.Stream.Position = 0;

                    if (opData.Checksum != SifsChecksum.Generate(opData.Stream))
                    {
                        logger.LogError($"{opData.Prefix}Checksum does not match.");

                        opData.State = DownloadState.ChecksumMismatch;
                    }

                    DeallocateOperationData(opData);

                    // Only a verified download keeps its file; a checksum mismatch deletes it.
                    if (opData.State != DownloadState.Finished)
                        File.Delete(opData.FilePath);
                }
            }

            // Example: 1536 of 2048 bytes gives 0.75 and thus 75; a Finished state is always
            // reported as 100.
            var progress = (int)(((float)opData.ByteCount / opData.FileLength) * 100);

            if (opData.State == DownloadState.Finished)
                progress = 100;

            opData.OnStatusChanged?.Invoke(opData.OpId, opData.State, progress);
        }

        /// <summary>
        /// The operation takes over the stream from here on, and the stream is closed when the
        /// operation ends or is cancelled.
        /// </summary>
        public int UploadFile(string fileId, Stream stream, UploadStatusChangedCallback onStatusChanged = null)
        {
            if (protocol == null)
                throw new SifsClientException("Not currently connected.");

            var opId = Interlocked.Increment(ref opIdCounter);
            var prefix = $"[OP:{opId}] ";

            logger.LogDebug($"{prefix}Requesting to upload file ID \"{fileId}\".");

            // The checksum is computed over the whole stream before any chunk is sent; the length
            // goes into the request as an int.
            var checksum = SifsChecksum.Generate(stream);

            var request = new UploadRequest(opId, fileId, (int)stream.Length, checksum);

            logger.LogDebug($"{prefix}{nameof(request.FileLength)}: {request.FileLength}");
            logger.LogDebug($"{prefix}Checksum: {request.Checksum}");

            var state = UploadState.Requesting;

            // The operation is registered before the request is sent, so the server's response
            // finds its entry.
            var opData = AllocateUploadOperationData(opId, prefix, stream, onStatusChanged);
            opData.Callback = data =>
                {
                    HandleUpload(opData, data);
                };

            if (onStatusChanged != null)
                onStatusChanged.Invoke(opId, state, 0);

            protocol.Send(request.Serialize());

            return opId;
        }

        /// <summary>
        /// Opens the file for reading and hands it to the stream overload, which closes it when the
        /// operation ends; open errors surface as SifsClientException.
        /// </summary>
        public int UploadFile(string fileId, string sourcePath, UploadStatusChangedCallback onStatusChanged = null)
        {
            FileStream sourceStream = null;
            try
            {
                sourceStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new SifsClientException($"No permissions to open file \"{Path.GetFullPath(sourcePath)}\".", ex);
            }
            catch (IOException ex)
            {
                throw new SifsClientException($"Unknown error opening file at \"{Path.GetFullPath(sourcePath)}\".", ex);
            }

            logger.LogDebug($"Uploading file ID \"{fileId}\" from path \"{sourcePath}\".");

            return UploadFile(fileId, sourceStream, onStatusChanged);
        }

        /// <summary>
        /// Runs under dataReceivedLock for each message of an upload. A success response moves the
        /// operation to AwaitingAck and starts SendUploadPayloads on a task; the next message for
        /// the id is then taken as the final ack. Error responses, unexpected messages and data
        /// that cannot be decoded all end the operation.
        /// </summary>
        private void HandleUpload(UploadOperationData opData, byte[] data)
        {
            try
            {
                if (opData.State == UploadState.Requesting)
                {
                    var response = UploadResponse.Deserialize(data);

                    logger.LogDebug($"{opData.Prefix}{nameof(response.ErrorCode)}: {response.ErrorCode}.");

                    if (response.ErrorCode == SifsErrorCode.Success)
                    {
                        // The state changes before the task starts, so a message that arrives
                        // while chunks are still going out is read as the ack.
                        opData.State = UploadState.AwaitingAck;

                        // Passing the token means the task does not run at all if the operation is
                        // cancelled before the task has started.
                        opData.Task = Task.Factory.StartNew(() => {
                            SendUploadPayloads(opData);
                        }, opData.CancellationTokenSource.Token);
                    }
                    else
                    {
                        opData.State = response.ErrorCode.MapToUploadState();

                        opData.OnStatusChanged?.Invoke(opData.OpId, opData.State, 0);

                        DeallocateOperationData(opData);
                    }
                }
                else if (opData.State == UploadState.AwaitingAck)
                {
                    logger.LogDebug($"{opData.Prefix}Ack received.");

                    var ack = UploadAck.Deserialize(data);

                    opData.State = UploadState.Finished;

                    logger.LogDebug($"{opData.Prefix}Finished upload. {nameof(ack.ErrorCode)}: {ack.ErrorCode}.");

                    opData.OnStatusChanged?.Invoke(opData.OpId, opData.State, 100);

                    DeallocateOperationData(opData);
                }
                else
                {
                    logger.LogError($"{opData.Prefix}Received unexpected data.");

                    DeallocateOperationData(opData);
                }
            }
            catch (SifsProtocolException)
            {
                logger.LogError($"{opData.Prefix}Invalid data received.");
                opData.OnStatusChanged?.Invoke(opData.OpId, UploadState.ProtocolError, 0);

                DeallocateOperationData(opData);
            }
        }

        /// <summary>
        /// Sends the stream in chunks packed into one buffer that is reused for every chunk, and
        /// reports Sending with a percentage after each one; for example, Stream.Length 1000 and
        /// ByteCount 250 report 25. It stops early when the operation is cancelled, when a send
        /// fails (reported as ConnectionError) or when the stream has been closed under it.
        /// </summary>
        private void SendUploadPayloads(UploadOperationData opData)
        {
            var buffer = UploadPayload.AllocateBuffer(opData.OpId);
            try
            {
                while (!opData.IsCancellationRequested && opData.ByteCount < (int)opData.Stream.Length)
                {
                    opData.ChunkCount++;

                    // Pack reads from the stream at offset ByteCount, so ByteCount is advanced
                    // only after a send has succeeded.
                    var payloadLength = UploadPayload.Pack(buffer, opData.ByteCount, opData.Stream);

                    logger.LogDebug($"{opData.Prefix}Sending chunk '{opData.ChunkCount}' with '{payloadLength}' bytes");

                    try
                    {
                        protocol.Send(buffer, 0, 9 + payloadLength);
                    }
                    catch (Exception ex)
                    {
                        logger.LogException(ex, "Error while sending upload payload.");
                        opData.OnStatusChanged?.Invoke(opData.OpId, UploadState.ConnectionError, (int)(((float)opData.ByteCount / opData.Stream.Length) * 100));
                        return;
                    }

                    opData.ByteCount += payloadLength;

                    opData.OnStatusChanged?.Invoke(opData.OpId, UploadState.Sending, (int)(((float)opData.ByteCount / opData.Stream.Length) * 100));
                }
            }
            catch (ObjectDisposedException ex)
            {
                logger.LogException(ex);

                return;
            }

            if (opData.IsCancellationRequested)
            {
                opData.OnStatusChanged?.Invoke(opData.OpId, UploadState.Canceled, 0);
            }
            else
            {
                // AwaitingAck with 100 means all bytes are sent; Finished is reported only when
                // the ack arrives in HandleUpload.
                opData.OnStatusChanged?.Invoke(opData.OpId, UploadState.AwaitingAck, 100);

                logger.LogDebug($"{opData.Prefix}Finished sending {opData.ChunkCount} chunk(s). Awaiting Ack.");
            }
        }

        /// <summary>
        /// Cancels the token, closes the stream, deletes a partial download file and asks the
        /// server to abort. The entry stays in dataCallbacks, so later messages for it are still
        /// dispatched. Ids that are not registered are only logged.
        /// </summary>
        public void CancelOperation(int opId)
        {
            var prefix = $"[OP:{opId}] ";

            if (dataCallbacks.TryGetValue(opId, out OperationData opData))
            {
                logger.LogDebug($"{prefix}Canceling.");

                opData.CancellationTokenSource.Cancel();
                opData.Stream.Close();

                if (opData is DownloadOperationData downloadOpData)
                    File.Delete(downloadOpData.FilePath);

                var abortRequest = new AbortRequest(opId);

                protocol.Send(abortRequest.Serialize());
            }
            else
            {
                logger.LogDebug($"Operation {opId} cannot be canceled because it either does not exist or has already completed.");
            }
        }

        public void CancelAllOperations()
        {
            // Keys of a ConcurrentDictionary is a snapshot, so entries that change while
            // cancelling do not disturb the loop.
            foreach (var opId in dataCallbacks.Keys)
            {
                CancelOperation(opId);
            }
        }

        #region Nested type: OperationData

        /// <summary>
        /// Holds per-operation state, which the receive thread shares with the payload task for
        /// uploads.
        /// </summary>
        private class OperationData
        {
            public int OpId { get; }
            public string Prefix { get; }
            public Stream Stream { get; }
            public bool IsCancellationRequested
            {
                get { return CancellationTokenSource.IsCancellationRequested; }
            }

            public Action<byte[]> Callback { get; set; }
            public Task Task { get; set; }
            /// <summary>
            /// Counts the bytes transferred so far; comparing it with the file or stream length
            /// detects the end of the transfer.
            /// </summary>
            public int ByteCount { get; set; }
            public int ChunkCount { get; set; }
            /// <summary>
            /// Each operation has its own source, which DeallocateOperationData cancels and
            /// disposes.
            /// </summary>
            public CancellationTokenSource CancellationTokenSource { get; } = new CancellationTokenSource();

            public OperationData(int opId, string prefix, Stream fileStream)
            {
                this.OpId = opId;
                this.Prefix = prefix;
                this.Stream = fileStream;
            }
        }

        #endregion
        #region Nested type: UploadOperationData

        private class UploadOperationData : OperationData
        {
            public UploadStatusChangedCallback OnStatusChanged { get; }
            public UploadState State { get; set; }

            public UploadOperationData(int opId, string prefix, Stream fileStream, UploadStatusChangedCallback onStatusChanged)
                : base(opId, prefix, fileStream)
            {
                this.OnStatusChanged = onStatusChanged;
            }
        }

        #endregion
        #region Nested type: DownloadOperationData

        private class DownloadOperationData : OperationData
        {
            public DownloadStatusChangedCallback OnStatusChanged { get; }
            public DownloadState State { get; set; }
            /// <summary>
            /// Taken from the stream's Name, so deletion and the disk-space check refer to the file
            /// that the stream opened.
            /// </summary>
            public string FilePath { get; set; }
            public int FileLength { get; set; }
            public string Checksum { get; set; }

            public DownloadOperationData(int opId, string prefix, FileStream fileStream, DownloadStatusChangedCallback onStatusChanged)
                : base(opId, prefix, fileStream)
            {
                this.FilePath = fileStream.Name;
                this.OnStatusChanged = onStatusChanged;
            }
        }

        #endregion
    }
}
