using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    public static class HdEmbeddedImageHelper
    {
        public const string HDAttachmentUriScheme = "acmp-hdattachment";
        /// <summary>
        /// This is a query suffix that may follow an app URI. When converting back, the suffix and
        /// everything after it up to a quote, whitespace or angle bracket are dropped.
        /// </summary>
        public const string HDAttachmentRefreshSuffix = "?loaded=";

        private const string AcmpEmbeddedImagePrefix = "imageuploader/getembeddedimage.aspx?contentid=";


        public static string ReplaceAcmpSyntaxWithAppSyntax(ILogger logger, string text, IEnumerable<TicketAttachmentInfo> attachments)
        {
            using (logger.TrackMethod(LogEntryLevel.Message))
            {
                logger.LogVariable("Input", text);

                foreach (var attachment in attachments)
                {
                    // Attachments without a ContentId have no prefix form to map, so they are
                    // skipped.
                    if (!string.IsNullOrEmpty(attachment.ContentId))
                    {
                        text = text.ReplaceIgnoreCase(AcmpEmbeddedImagePrefix + attachment.ContentId, $"{HDAttachmentUriScheme}://{attachment.DocumentId}/{attachment.FileName}");
                    }
                }

                logger.LogVariable("Output", text);

                return text;
            }
        }

        public static string ReplaceAppSyntaxWithAcmpSyntax(ILogger logger, string text, IEnumerable<TicketAttachmentInfo> attachments, IEnumerable<TicketAttachmentInfo> tmpAttachments = null)
        {
            using (logger.TrackMethod(LogEntryLevel.Message))
            {
                logger.LogVariable("Input", text);

                foreach (var attachment in attachments)
                {
                    if (!string.IsNullOrEmpty(attachment.ContentId))
                    {
                        // The suffixed form is replaced first; otherwise the plain replacement
                        // would match the start of the URI and leave the ?loaded=... tail after
                        // the prefix path.
                        text = text?
                            .ReplaceWithRefreshIgnoreCase($"{HDAttachmentUriScheme}://{attachment.DocumentId}/{attachment.FileName}", AcmpEmbeddedImagePrefix + attachment.ContentId)
                                .ReplaceIgnoreCase($"{HDAttachmentUriScheme}://{attachment.DocumentId}/{attachment.FileName}", AcmpEmbeddedImagePrefix + attachment.ContentId);
                    }
                }

                if (tmpAttachments != null)
                {
                    foreach (var tmpAttachment in tmpAttachments)
                    {
                                // Temporary attachments are matched by file name alone, with
                                // Guid.Empty in place of a document id.
                                text = text?
                                    .ReplaceWithRefreshIgnoreCase($"{HDAttachmentUriScheme}://{Guid.Empty.ToString()}/{tmpAttachment.FileName}", AcmpEmbeddedImagePrefix + tmpAttachment.ContentId)
                                        .ReplaceIgnoreCase($"{HDAttachmentUriScheme}://{Guid.Empty.ToString()}/{tmpAttachment.FileName}", AcmpEmbeddedImagePrefix + tmpAttachment.ContentId);
                    }
                }

                logger.LogVariable("Output", text);

                return text;
            }
        }

        public static void RemoveUnreferencedAttachments(IAcmpService acmpService, ILogger logger, string html, IList<TicketAttachmentInfo> attachments = null, IList<TicketAttachmentInfo> tmpAttachments = null)
        {
            using (logger.TrackMethod(LogEntryLevel.Message))
            {
                if (attachments != null)
                {
                    // ToList takes a snapshot, so entries can be removed from the original list
                    // inside the loop.
                    foreach (var attachment in attachments.ToList())
                    {
                        // A reference counts only when the URI follows src=" exactly; a
                        // single-quoted or unquoted src does not keep the attachment.
                        if (html.IndexOf($"src=\"{HDAttachmentUriScheme}://{attachment.DocumentId}/{attachment.FileName}", StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            logger.LogDebug($"Removing attachment '{attachment.DocumentId}/{attachment.FileName}'");
                            attachments.Remove(attachment);
                        }
                    }
                }

                if (tmpAttachments != null)
                {
                    foreach (var tmpAttachment in tmpAttachments.ToList())
                    {
                        if (html.IndexOf($"src=\"{HDAttachmentUriScheme}://{Guid.Empty.ToString()}/{tmpAttachment.FileName}", StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            logger.LogDebug($"Removing temporary attachment '{tmpAttachment.FileName}'");
                            tmpAttachments.Remove(tmpAttachment);
                            // A removed temporary attachment is also deleted from the local cache.
                            TicketAttachmentHelper.DeleteFromLocalCache(acmpService, Guid.Empty, tmpAttachment.FileName);
                        }
                    }
                }
            }
        }

        private static string ReplaceWithRefreshIgnoreCase(this string input, string oldValue, string newValue)
        {
            return Regex.Replace(input, Regex.Escape(oldValue + HDAttachmentRefreshSuffix) + "[^\"'\\s<>]*", newValue.Replace("$", "$$"), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        private static string ReplaceIgnoreCase(this string input, string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            int pos = 0;

            while ((pos = input.IndexOf(oldValue, pos, StringComparison.OrdinalIgnoreCase)) != -1)
            {
                input = input.Remove(pos, oldValue.Length);

                input = input.Insert(pos, newValue);

                // Skipping past the inserted text means replacement text is never rescanned. For
                // example, replacing b with xy in abcABC matches at 1, giving axycABC, then
                // resumes at 3 and matches B at 5, giving axycAxyC.
                pos += newValue.Length;
            }

            return input;
        }
    }
}
