/*
 * Keeps downloaded document files in a cache folder per server and per document, and opens or
 * shares documents through the platform launcher and share sheet. Every file operation goes
 * through one path builder, which rejects file names that would leave the document's own folder. A
 * download stamps the cached file with the document's last edit time, and ExistsLocally reports
 * that time so callers can see whether the cached copy is current. Hyperlink documents never touch
 * the cache.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using Xamarin.Essentials;

namespace Garmedor.Acmp.App.Libs.Services.Assets
{
    public static class DocumentHelper
    {
        /// <summary>
        /// Example: server S, document D and file name 'report.pdf' give
        /// {cache}/S/Documents/D/report.pdf. Without server info, the folder name comes from
        /// Guid.Empty instead of S.
        /// </summary>
        private static string GetDocumentCachePath(IAcmpService acmpService, Document document)
        {
            var documentDirectory = Path.GetFullPath(Path.Combine(FileSystem.CacheDirectory, acmpService.AcmpServerInfo?.ServerId.ToString() ?? Guid.Empty.ToString(), "Documents", document.Id.ToString()));
            // GetFileName drops any directory parts, so 'a/b/report.pdf' becomes 'report.pdf'. A
            // null name becomes empty, and the path then collapses to the document folder itself.
            var cachePath = Path.GetFullPath(Path.Combine(documentDirectory, Path.GetFileName(document.Filename ?? string.Empty)));

            var directoryPrefix = documentDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? documentDirectory
                : documentDirectory + Path.DirectorySeparatorChar;
            // The result must lie strictly inside the document folder, checked with a
            // case-sensitive ordinal comparison. A name such as '..' resolves above the folder and
            // fails the prefix test, and an empty name leaves no file name at all. Either case
            // throws InvalidOperationException, which then surfaces from every public method here
            // that builds a FileRepository path.
            if (!cachePath.StartsWith(directoryPrefix, StringComparison.Ordinal) || cachePath.Length == directoryPrefix.Length)
                throw new InvalidOperationException($"Invalid document file name '{document.Filename}'.");

            return cachePath;
        }

        public static bool ExistsLocally(IAcmpService acmpService, Document document, out DateTime lastWriteTime)
        {
            // Assigned first because an out parameter must be set on every path; a false result
            // leaves it at MinValue.
            lastWriteTime = DateTime.MinValue;

            var documentCachePath = GetDocumentCachePath(acmpService, document);
            if (!File.Exists(documentCachePath))
                return false;

            // Read back as UTC, so it returns the same value the download stored from
            // document.LastEditOn.
            lastWriteTime = File.GetLastWriteTimeUtc(documentCachePath);
            return true;
        }

        public static async Task<bool> DownloadDocumentAsync(IAcmpService acmpService, Logging.ILogger logger, Document document, CancellationToken cancellationToken, Action<bool, int> progressCallback)
        {
            using (logger.TrackMethod())
            {
                var path = GetDocumentCachePath(acmpService, document);
                logger.LogDebug($"Local path: '{path}'");

                // Replaces any cached copy unconditionally; no freshness check is made here.
                if (File.Exists(path))
                {
                    logger.LogDebug($"Local file found. Deleting for redownload..");
                    File.Delete(path);
                }

                // Creates the server and document folders on the first download; it does nothing
                // if they already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(path));

                using (var fs = File.Create(path))
                {
                    // The service writes into the open stream and reports progress through
                    // progressCallback; execution resumes on the captured context.
                    var success = await acmpService.DownloadDocumentAsync(logger, document.Id, fs, cancellationToken, progressCallback).ConfigureAwait(true);
                    if (!success)
                    {
                        logger.LogError($"Download failed. Deleting file..");

                        // Closes the handle right away so the file is no longer open when it is
                        // deleted; the later Dispose from the using block then has no further
                        // effect.
                        fs.Dispose();
                        File.Delete(path);

                        return false;
                    }
                }

                // Set only after the stream is closed, because writing out buffered data on close
                // could change the write time again; ExistsLocally later reads this stamp.
                File.SetLastWriteTimeUtc(path, document.LastEditOn);
                return true;
            }
        }

        /// <summary>
        /// FileRepository documents open from the cache path, so they must be downloaded first; other
        /// sources do nothing.
        /// </summary>
        public static Task OpenDocumentAsync(IAcmpService acmpService, Document document)
        {
            switch (document.DocumentSource)
            {
                case DocumentSource.FileRepository:
                {
                    var documentCachePath = GetDocumentCachePath(acmpService, document);
                    return Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(documentCachePath) });
                }
                case DocumentSource.HyperLink:
                    // Hyperlinks go straight to the launcher without touching the cache.
                    return Launcher.OpenAsync(document.Link);
                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Shares the cached file for FileRepository documents and only the link for HyperLink documents;
        /// other sources complete without action.
        /// </summary>
        public static Task ShareDocumentAsync(IAcmpService acmpService, Document document)
        {
            switch (document.DocumentSource)
            {
                case DocumentSource.FileRepository:
                {
                    var documentCachePath = GetDocumentCachePath(acmpService, document);
                    return Share.RequestAsync(new ShareFileRequest { File = new ShareFile(documentCachePath) });
                }
                case DocumentSource.HyperLink:
                    return Share.RequestAsync(new ShareTextRequest { Uri = document.Link });
                default:
                    return Task.CompletedTask;
            }
        }
    }
}
