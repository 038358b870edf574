/*
 * Moves document and attachment files between local streams and the server's REST file endpoints
 * through the service's HTTP proxy, once both the SICS and ACMP versions meet the minimums.
 * Downloads stream the response body into the caller's stream. Uploads wrap the source stream in a
 * request body that reports progress while the HTTP stack writes it. Both directions use one
 * chunked copy loop that turns bytes copied into whole percentages and calls the progress delegate
 * only when the percentage changes. Exceptions raised during a transfer are logged and turned into
 * a false result.
 */
using Garmedor.Acmp.App.Interfaces;
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Extensions
{
    public static class FiletransferExtensions
    {
        /// <summary>
        /// Minimum versions for file transfer. Version compares component by component, so 1.7 and
        /// 1.10 both pass and 1.6.9 does not.
        /// </summary>
        private static readonly Version FiletransferSupportSicsVersion = new Version(1, 7);
        private static readonly Version FiletransferSupportAcmpVersion = new Version(6, 3);

        /// <summary>
        /// Request body that copies the wrapped stream into the outgoing request and reports upload
        /// percentages through the same copy loop that downloads use.
        /// </summary>
        private class ProgressStreamContent : HttpContent
        {
            private readonly Stream content;
            private readonly Action<int> progress;

            public ProgressStreamContent(Stream content, Action<int> progress)
            {
                this.content = content;
                this.progress = progress;
            }

            protected override Task SerializeToStreamAsync(Stream stream, System.Net.TransportContext context)
            {
                // Percentages are measured against content.Length, so the source stream must
                // support Length, as seekable streams do.
                return content.CopyWithProgressAsync(stream, content.Length, CancellationToken.None, progress);
            }

            /// <summary>
            /// Returning the stream's length lets the request carry a Content-Length header instead
            /// of using chunked encoding.
            /// </summary>
            protected override bool TryComputeLength(out long length)
            {
                length = content.Length;
                return true;
            }
        }

        public static bool IsFiletransferSupported(this IAcmpService acmpService)
        {
            // Every transfer method below refuses to run unless both version checks pass.
            return acmpService.SicsSupportsFiletransfer() && acmpService.AcmpSupportsFiletransfer();
        }

        public static bool SicsSupportsFiletransfer(this IAcmpService acmpService)
        {
            return acmpService.SicsVersion >= FiletransferSupportSicsVersion;
        }

        public static bool AcmpSupportsFiletransfer(this IAcmpService acmpService)
        {
            // When AcmpServerInfo is null, the lifted comparison against null yields false, so
            // transfer counts as unsupported.
            return acmpService.AcmpServerInfo?.ServerVersion >= FiletransferSupportAcmpVersion;
        }

        /// <summary>
        /// Streams the document file into targetStream and returns whether the server answered with
        /// a success status. The callback receives (false, 0) before the request is sent, then
        /// (true, percentage) once a success response arrives. On a failed status nothing more is
        /// reported.
        /// </summary>
        public static async Task<bool> DownloadDocumentAsync(
            this IAcmpService acmpService,
            Garmedor.Logging.ILogger logger,
            Guid id,
            Stream targetStream,
            CancellationToken cancellationToken = default(CancellationToken),
            Action<bool, int> progressCallback = null)
        {
            using (logger.TrackMethod())
            {
                logger.LogDebug($"Downloading document with id '{id}'");

                if (!acmpService.IsFiletransferSupported())
                {
                    logger.LogError("Filetransfer not supported by sics version");
                    return false;
                }

                try
                {
                    progressCallback?.Invoke(false, 0);
                    // The id is written in braces and upper case, e.g.
                    // {0F8FAD5B-D9CB-469F-A165-70867728950E}, giving
                    // /rest/documents/{0F8FAD5B-D9CB-469F-A165-70867728950E}/file.
                    using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri($"/rest/documents/{id.ToString("B").ToUpperInvariant()}/file", UriKind.Relative)))
                    {
                        // ResponseHeadersRead returns as soon as the headers arrive, so the body
                        // is copied in chunks as it streams rather than buffered first. The using
                        // block keeps the response open until the copy finishes.
                        using (var response = await acmpService.SendHttpProxyAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                progressCallback?.Invoke(true, 0);
                                await response.Content.CopyWithProgressAsnyc(targetStream, cancellationToken, p => progressCallback?.Invoke(true, p)).ConfigureAwait(false);
                            }

                            logger.LogDebug("StatusCode: " + response.StatusCode);
                            return response.IsSuccessStatusCode;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures of the proxy call or of the copy, including cancellation through
                    // cancellationToken, end up here as false instead of being thrown.
                    // targetStream may already hold part of the file.
                    logger.LogException(ex, "Exception while downloading document");
                    return false;
                }
            }
        }

        /// <summary>
        /// Sends sourceStream as the body of a PUT to the document's file endpoint and reports
        /// (true, percentage) while the body is written. The result is whether the server's status
        /// was a success.
        /// </summary>
        public static async Task<bool> UploadDocumentAsync(
            this IAcmpService acmpService,
            Garmedor.Logging.ILogger logger,
            Guid id,
            Stream sourceStream,
            CancellationToken cancellationToken = default(CancellationToken),
            Action<bool, int> progressCallback = null)
        {
            using (logger.TrackMethod())
            {
                logger.LogDebug($"Uploading document with id '{id}'");

                if (!acmpService.IsFiletransferSupported())
                {
                    logger.LogError("Filetransfer not supported by sics version");
                    return false;
                }

                try
                {
                    using (var requestContent = new FiletransferExtensions.ProgressStreamContent(sourceStream, p => progressCallback?.Invoke(true, p)))
                    {
                        using (var request = new HttpRequestMessage(HttpMethod.Put, new Uri($"/rest/documents/{id.ToString("B").ToUpperInvariant()}/file", UriKind.Relative)) { Content = requestContent })
                        {
                            // ResponseContentRead waits for the whole response body before
                            // returning, though only the status code is used.
                            using (var response = await acmpService.SendHttpProxyAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false))
                            {
                                logger.LogDebug("StatusCode: " + response.StatusCode);
                                return response.IsSuccessStatusCode;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.LogException(ex, "Exception while uploading document");
                    return false;
                }
            }
        }

        /// <summary>
        /// Same flow as DownloadDocumentAsync against the attachments endpoint, except that no
        /// (false, 0) call is made before the request.
        /// </summary>
        public static async Task<bool> DownloadAttachmentAsync(
            this IAcmpService acmpService,
            Garmedor.Logging.ILogger logger,
            Guid id,
            Stream targetStream,
            CancellationToken cancellationToken = default(CancellationToken),
            Action<bool, int> progressCallback = null)
        {
            using (logger.TrackMethod())
            {
                logger.LogDebug($"Downloading attachment with id '{id}'");

                if (!acmpService.IsFiletransferSupported())
                {
                    logger.LogError("Filetransfer not supported by sics version");
                    return false;
                }

                try
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri($"/rest/attachments/{id.ToString("B").ToUpperInvariant()}/file", UriKind.Relative)))
                    {
                        using (var response = await acmpService.SendHttpProxyAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                progressCallback?.Invoke(true, 0);
                                await response.Content.CopyWithProgressAsnyc(targetStream, cancellationToken, p => progressCallback?.Invoke(true, p)).ConfigureAwait(false);
                            }

                            logger.LogDebug("StatusCode: " + response.StatusCode);
                            return response.IsSuccessStatusCode;
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.LogException(ex, "Exception while downloading attachment");
                    return false;
                }
            }
        }

        /// <summary>
        /// Same flow as UploadDocumentAsync against the attachments endpoint.
        /// </summary>
        public static async Task<bool> UploadAttachmentAsync(
            this IAcmpService acmpService,
            Garmedor.Logging.ILogger logger,
            Guid id,
            Stream sourceStream,
            CancellationToken cancellationToken = default(CancellationToken),
            Action<bool, int> progressCallback = null)
        {
            using (logger.TrackMethod())
            {
                logger.LogDebug($"Uploading attachment with id '{id}'");

                if (!acmpService.IsFiletransferSupported())
                {
                    logger.LogError("Filetransfer not supported by sics version");
                    return false;
                }

                try
                {
                    using (var requestContent = new FiletransferExtensions.ProgressStreamContent(sourceStream, p => progressCallback?.Invoke(true, p)))
                    {
                        using (var request = new HttpRequestMessage(HttpMethod.Put, new Uri($"/rest/attachments/{id.ToString("B").ToUpperInvariant()}/file", UriKind.Relative)) { Content = requestContent })
                        {
                            using (var response = await acmpService.SendHttpProxyAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false))
                            {
                                logger.LogDebug("StatusCode: " + response.StatusCode);
                                return response.IsSuccessStatusCode;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.LogException(ex, "Exception while uploading attachment");
                    return false;
                }
            }
        }

        /// <summary>
        /// Uses Content-Length as the total. Without that header the total is 0, and the loop then
        /// copies the whole body but reports no progress.
        /// </summary>
        private static async Task CopyWithProgressAsnyc(
            this HttpContent content, 
            Stream targetStream,
            CancellationToken cancellationToken, 
            Action<int> progress)
        {
            using (var contentStream = await content.ReadAsStreamAsync().ConfigureAwait(false))
            {
                await contentStream.CopyWithProgressAsync(targetStream, content.Headers.ContentLength ?? 0, cancellationToken, progress).ConfigureAwait(false);
            }
        }

        private static async Task CopyWithProgressAsync(
            this Stream sourceStream, 
            Stream targetStream,
            double totalLength,
            CancellationToken cancellationToken, 
            Action<int> progress)
        {
            int lastProgress = -1;
            // Each read copies at most 8196 bytes.
            byte[] buffer = new byte[8196];

            int read = -1;
            long totalRead = 0;

            // read starts at -1 so the loop runs at least once. It ends after a read returns 0;
            // that last pass writes zero bytes and computes the previous percentage again, which
            // the change check suppresses.
            while (read != 0)
            {
                read = await sourceStream.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
                totalRead += read;
                await targetStream.WriteAsync(buffer, 0, read, cancellationToken).ConfigureAwait(false);

                // Each chunk adds a 7 ms pause. For example, a 1 MB body read in 128 full chunks
                // plus the final empty read gets about 0.9 s of added delay.
                await Task.Delay(7).ConfigureAwait(false);

                if (totalLength != 0)
                {
                    // totalLength is a double, so this is floating division: 4098 of 16392 bytes
                    // gives 25. The cast truncates, so 8196 of 81961 bytes (9.9998) gives 9.
                    int progressPercentage = (int)((totalRead / totalLength * 100));
                    // Only changes are reported, so even a large file yields at most one callback
                    // per whole percent.
                    if (progressPercentage != lastProgress)
                    {
                        lastProgress = progressPercentage;
                        progress?.Invoke(progressPercentage);
                    }
                }
            }
        }
    }
}
