/*
 * Keeps ticket attachments in a disk cache under the app cache directory, in one folder per server
 * and document, and opens, shares and serves them as streams. Every method finds its file through
 * GetAttachmentCachePath, so that folder layout is the state they share. DownloadAttachmentAsync
 * or GetImageAsnyc fill the cache from the server, and on a failed download they remove the partly
 * written file. OpenAttachmentAsync and ShareAttachmentAsync only build the path, so the file
 * should be downloaded first. Files picked by the user are copied with CopyToTmpCacheAsync into a
 * shared folder under the empty document id.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using Xamarin.Essentials;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    public static class TicketAttachmentHelper
    {
        static string GetAttachmentCachePath(IAcmpService acmpService, Guid documentId, string fileName)
        {
            // Without server info the empty Guid's text is used as the server folder, so such
            // attachments share one folder.
            var folder = Path.GetFullPath(Path.Combine(FileSystem.CacheDirectory, acmpService.AcmpServerInfo?.ServerId.ToString() ?? Guid.Empty.ToString(), "TicketAttachments", documentId.ToString()));
            var path = Path.GetFullPath(Path.Combine(folder, fileName));
            // The trailing separator is appended before the prefix test so that a sibling folder
            // whose name merely starts with the document id does not pass.
            if (!path.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                throw new ArgumentException("The file name must refer to a file inside the attachment folder.", nameof(fileName));

            return path;
        }

        static string GetAttachmentCachePath(IAcmpService acmpService, TicketAttachmentInfo attachment) => GetAttachmentCachePath(acmpService, attachment.DocumentId, attachment.FileName);

        public static bool ExistsLocally(IAcmpService acmpService, TicketAttachmentInfo attachment)
        {
            return File.Exists(GetAttachmentCachePath(acmpService, attachment));
        }

        public static bool ExistsLocally(IAcmpService acmpService, Guid documentId, string fileName)
        {
            return File.Exists(GetAttachmentCachePath(acmpService, documentId, fileName));
        }

        /// <summary>
        /// Stores the picked file under the empty document id. FileMode.Create overwrites an
        /// earlier copy with the same file name.
        /// </summary>
        public static async Task CopyToTmpCacheAsync(IAcmpService acmpService, FileBase file)
        {
            var path = GetAttachmentCachePath(acmpService, Guid.Empty, file.FileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            using (var source = await file.OpenReadAsync().ConfigureAwait(false))
            {
                using (var target = File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                    await source.CopyToAsync(target).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Removes the cached file, and for a real document id also the document's folder. The
        /// folder of the empty document id is shared by every temporary copy, so it is kept.
        /// </summary>
        public static void DeleteFromLocalCache(IAcmpService acmpService, Guid documentId, string fileName)
        {
            var path = GetAttachmentCachePath(acmpService, documentId, fileName);
            File.Delete(path);

            if (documentId != Guid.Empty)
                Directory.Delete(Path.GetDirectoryName(path));
        }

        /// <summary>
        /// Returns true at once when the file is already cached, without contacting the server.
        /// Otherwise it streams the download into a new cache file and passes the progress callback
        /// through. On failure it removes the file and folder, so that ExistsLocally does not
        /// report a partial download.
        /// </summary>
        public static async Task<bool> DownloadAttachmentAsync(IAcmpService acmpService,
                                                               ILogger logger,
                                                               TicketAttachmentInfo attachment,
                                                               CancellationToken cancellationToken,
                                                               Action<bool, int> progressCallback)
        {
            using (logger.TrackMethod())
            {
                var path = GetAttachmentCachePath(acmpService, attachment);
                logger.LogDebug($"Local path: '{path}'");
                if (!File.Exists(path))
                {
                    logger.LogDebug("Local file not found. Downloading..");

                    Directory.CreateDirectory(Path.GetDirectoryName(path));

                    using (var fs = File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                    {
                        if (!await acmpService.DownloadAttachmentAsync(logger, attachment.DocumentId, fs, cancellationToken, progressCallback).ConfigureAwait(true))
                        {
                            logger.LogError("Download failed. Deleting file..");
                            // The stream is closed before deleting because the file is still open
                            // while inside the using block. The second dispose at the end of the
                            // using block has no further effect.
                            fs.Dispose();
                            DeleteFromLocalCache(acmpService, attachment.DocumentId, attachment.FileName);
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        public static Task OpenAttachmentAsync(IAcmpService acmpService, TicketAttachmentInfo attachment)
        {
            var path = GetAttachmentCachePath(acmpService, attachment);

            return Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(path) });
        }

        public static Task ShareAttachmentAsync(IAcmpService acmpService, TicketAttachmentInfo attachment)
        {
            var path = GetAttachmentCachePath(acmpService, attachment);

            return Share.RequestAsync(new ShareFileRequest { File = new ShareFile(path) });
        }

        /// <summary>
        /// On success the caller receives an open read stream and must dispose it. Any exception,
        /// including the ArgumentException for a bad file name, is logged and ends in a false
        /// result with a null stream.
        /// </summary>
        public static bool TryGetFromCache(IAcmpService acmpService, ILogger logger, Guid id, string fileName, out Stream image)
        {
            using (logger.TrackMethod())
            {
                logger.LogDebug($"Id: {id}");
                logger.LogDebug($"FileName: {fileName}");
                try
                {
                    var path = GetAttachmentCachePath(acmpService, id, fileName);
                    if (File.Exists(path))
                    {
                        logger.LogDebug("Returning image from cache");
                        image = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                        return true;
                    }
                }
                catch (Exception e)
                {
                    logger.LogException(e);
                }

                logger.LogDebug("Image not in cache");
                image = null;
                return false;
            }
        }

        /// <summary>
        /// Serves the image from the cache if it is there. Otherwise it downloads the image into
        /// the cache file and reopens that file for reading. It returns null after a failed
        /// download or any exception, and the caller owns the returned stream.
        /// </summary>
        public static async Task<Stream> GetImageAsnyc(IAcmpService acmpService, ILogger logger, Guid id, string fileName)
        {
            using (logger.TrackMethod())
            {
                try
                {
                    if (TryGetFromCache(acmpService, logger, id, fileName, out var img))
                    {
                        logger.LogDebug("Returning cached image");
                        return img;
                    }

                    logger.LogDebug("Creating local cache file..");
                    var path = GetAttachmentCachePath(acmpService, id, fileName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));

                    // The write stream must be closed by the end of this block before the same
                    // path is reopened for reading below.
                    using (var fs = File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                    {
                        logger.LogDebug("Downloading image from ACMP");
                        if (!await acmpService.DownloadAttachmentAsync(logger, id, fs).ConfigureAwait(false))
                        {
                            logger.LogError("Failed to download image from ACMP");
                            fs.Dispose();
                            DeleteFromLocalCache(acmpService, id, fileName);
                            return null;
                        }
                    }

                    logger.LogDebug("Returning downloaded image from cache");
                    return File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                catch (Exception e)
                {
                    logger.LogException(e);
                }

                return null;
            }
        }
    }
}
