/*
 * Handles images and files that are attached to helpdesk tickets. InsertImage lets the user
 * capture or pick a photo, checks its size, copies it into a temporary cache, records a new
 * attachment and inserts an image tag into the content. The two public UploadWithDialog overloads
 * turn either cached attachments or picked files into pairs of attachment metadata and open
 * streams. They then pass these pairs to the private overload, which runs a multi-step progress
 * dialog: it saves the metadata, uploads each file and runs any extra steps from the caller. On
 * success, the public overloads delete the local cache copies and dispose the streams.
 */
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Helper;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using Garmedor.Utility.Extensions.Enumerable;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Extensions
{
    internal static class HDAttachmentHelper
    {
        public static async Task InsertImage(IUserDialogs userDialogs, IHelpdeskSettings helpdeskSettings, IAcmpService acmpService, Action<string> showError, Action<string> insertContent, IList<TicketAttachmentInfo> newAttachments)
        {
            // The task source turns the callback-based action sheet into something that can be
            // awaited. Cancelling sets a null result, and each picker action sets the picked file,
            // or reports the error and sets null.
            var tcs = new TaskCompletionSource<FileResult>();
            var actionSheetConfig = new ActionSheetConfig().SetTitle(TextResources.InsertImage)
                .SetCancel(TextResources.Cancel, () => tcs.SetResult(null));

            // The camera option is offered only where capture is supported, while the gallery
            // option is always added.
            if (MediaPicker.IsCaptureSupported)
            {
                actionSheetConfig.Add(TextResources.Capture, async () => { try { tcs.TrySetResult(await MediaPicker.CapturePhotoAsync()); } catch (Exception ex) { showError.Invoke(ex.Message); tcs.TrySetResult(null); } }, "camera.png");
            }

            actionSheetConfig.Add(TextResources.Select, async () => { try { tcs.TrySetResult(await MediaPicker.PickPhotoAsync()); } catch (Exception ex) { showError.Invoke(ex.Message); tcs.TrySetResult(null); } }, "attach.png");

            userDialogs.ActionSheet(actionSheetConfig);

            // A null result covers both a cancelled sheet and a failed pick.
            var image = await tcs.Task;

            if (image != null)
            {
                // The setting is multiplied by 1024, so a setting of 500 allows up to 512000 in
                // the units that GetSizeAsync returns.
                if(await image.GetSizeAsync() > helpdeskSettings.MaxAttachementSize * 1024)
                {
                    await Task.Delay(100);
                    showError.Invoke(TextResources.FileTooBig);
                    return;
                }

                // The picked file is deleted only after it has been copied into the cache, so the
                // content survives in the cache and not at its original path.
                await TicketAttachmentHelper.CopyToTmpCacheAsync(acmpService, image);

                File.Delete(image.FullPath);

                // Id, DocumentId and the Guid inside ContentId are all new random values.
                // ContentId combines an "App_" prefix, that Guid and the file name.
                newAttachments.Add(new TicketAttachment() { Id = Guid.NewGuid(), DocumentId = Guid.NewGuid(), ContentId = $"App_{Guid.NewGuid()}@{image.FileName}", Name = image.FileName, FileName = image.FileName, Description = "Embedded image" });
                // The image source uses Guid.Empty as its item segment, which is the same cache
                // key that the upload overloads use when they look up pending files.
                insertContent($"<img alt=\"\" title=\"{image.FileName}\" style=\"padding : 1px;\" src=\"acmp-hdattachment://{Guid.Empty}/{image.FileName}\">");
            }
        }

        //Returns
        //True: Successfully uploaded new attachments
        //False: Uploading new attachments failed
        public static async Task<bool> UploadWithDialog(ILogger logger, IAcmpService acmpService, IDialogServiceEx dialogService, Guid ticketId, IList<TicketAttachmentInfo> newAttachments, params ProgressItem[] additionalDialogItems)
        {
            // A null or empty list counts as success, and no dialog is shown.
            if (newAttachments?.Any() == true)
            {
                // Only attachments that exist in the cache and open successfully are kept; the
                // others are left out of the upload without any notice.
                var uploadStreams = newAttachments.TrySelect((TicketAttachmentInfo a, out KeyValuePair<TicketAttachmentInfo, Stream> result) =>
                {
                    if (TicketAttachmentHelper.ExistsLocally(acmpService, Guid.Empty, a.FileName) && TicketAttachmentHelper.TryGetFromCache(acmpService, logger, Guid.Empty, a.FileName, out var stream))
                    {
                        result = new KeyValuePair<TicketAttachmentInfo, Stream>(a, stream);
                        return true;
                    }

                    result = default;
                    return false;
                }).ToList();

                // The list of pairs selects the private overload.
                var result = await HDAttachmentHelper.UploadWithDialog(logger, acmpService, dialogService, ticketId, uploadStreams, additionalDialogItems);

                // After success, the cache entry of every listed attachment is deleted, including
                // entries that were skipped above.
                foreach (var a in newAttachments)
                {
                    //Delete file if local only exists
                    if (result)
                        TicketAttachmentHelper.DeleteFromLocalCache(acmpService, Guid.Empty, a.FileName);
                }

                // The streams are also disposed inside each upload step's using block, but calling
                // Dispose on a Stream again has no further effect.
                foreach (var us in uploadStreams)
                    us.Value.Dispose();

                return result;
            }

            return true;
        }

        //Returns
        //True: Successfully uploaded new attachments
        //False: Uploading new attachments failed
        public static async Task<bool> UploadWithDialog(ILogger logger, IAcmpService acmpService, IImageConversionService imageConversionService, IDialogServiceEx dialogService, Guid ticketId, IList<FileResult> newAttachments, params ProgressItem[] additionalDialogItems)
        {
            if (newAttachments?.Any() == true)
            {
                var items = new List<KeyValuePair<TicketAttachmentInfo, Stream>>();
                foreach (var newAttatch in newAttachments)
                {
                    Stream stream;
                    // HEIC and HEIF files are converted to JPEG only on iOS; every other file is
                    // read as it is.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        if (newAttatch.FileName.EndsWith(".heic", StringComparison.OrdinalIgnoreCase) || newAttatch.FileName.EndsWith(".heif", StringComparison.OrdinalIgnoreCase))
                        {
                            stream = imageConversionService.LoadHeicAsJpeg(newAttatch.FullPath);
                            // Only the text before the first dot is kept, so "IMG.1234.HEIC"
                            // becomes "IMG.jpeg". This changes the FileResult itself, and the
                            // cleanup below uses the new name.
                            newAttatch.FileName = $"{newAttatch.FileName.Split('.')[0]}.jpeg";
                        }
                        else
                            stream = await newAttatch.OpenReadAsync();
                    }
                    else
                        stream = await newAttatch.OpenReadAsync();

                    var docId = Guid.NewGuid();
                    // The attachment Id is a hash of the upper-case document and ticket Guids,
                    // each in braces and joined by an underscore. Guid.Parse throws if the hash is
                    // not in Guid format.
                    var hashId = IdHelper.AcmpGetHashGUID($"{{{docId.ToString().ToUpper()}}}_{{{ticketId.ToString().ToUpper()}}}");
                    var x = new TicketAttachment { Id = Guid.Parse(hashId), DocumentId = docId, Name = newAttatch.FileName, ItemId = ticketId, FileName = newAttatch.FileName };
                    items.Add(new KeyValuePair<TicketAttachmentInfo, Stream>(x, stream));
                }

                var result = await HDAttachmentHelper.UploadWithDialog(logger, acmpService, dialogService, ticketId, items, additionalDialogItems);

                // The cache entry is deleted only if it exists, because picked files need not have
                // been cached.
                foreach (var a in newAttachments)
                {
                    //Delete file if local only exists
                    if (result && TicketAttachmentHelper.ExistsLocally(acmpService, Guid.Empty, a.FileName))
                        TicketAttachmentHelper.DeleteFromLocalCache(acmpService, Guid.Empty, a.FileName);
                }

                foreach (var i in items)
                    i.Value.Dispose();

                return result;
            }

            return true;
        }

        private static async Task<bool> UploadWithDialog(ILogger logger, IAcmpService acmpService, IDialogServiceEx dialogService, Guid ticketId, IList<KeyValuePair<TicketAttachmentInfo, Stream>> newAttachments, params ProgressItem[] additionalDialogItems)
        {
            if (newAttachments?.Any() == true)
            {
                var opts = new MultiProgressDialogOptions(logger);
                // The first step saves the metadata for all attachments in one request and sets
                // its progress to halfway before sending. It succeeds only when the response is
                // valid and its error code is successful.
                opts.Items.Add(new ProgressItem(TextResources.CreateAttachments, async p =>
                {
                    p.Progress = 0.5;
                    // Each key must be a TicketAttachment, or the first cast throws.
                    var result = await acmpService
                        .PublishAsync<TSaveTicketAttachmentsResponse_V1>(new TSaveTicketAttachmentsRequest_V1
                        {
                            TicketID = ticketId,
                            Attachments = newAttachments.Select(a => (TTicketAttachment_V1)(TicketAttachment)a.Key).ToList()
                        }, p.CancellationToken).ConfigureAwait(false);

                    p.Progress = 1;
                    return result.IsValidResponse &&
                           result.Response.AcmpErrorCode.IsSuccessful;
                }));

                foreach (var attachment in newAttachments)
                {
                    // Each attachment gets its own upload step, which uses its DocumentId as the
                    // target.
                    opts.Items.Add(new ProgressItem($"{TextResources.Upload} {attachment.Key.FileName}", async p =>
                    {
                        using (attachment.Value)
                        {
                            // Dividing by 100 turns a reported 40 into a progress of 0.4.
                            if(await acmpService.UploadAttachmentAsync(logger, attachment.Key.DocumentId, attachment.Value, p.CancellationToken, (b, x) => p.Progress = x/(float)100).ConfigureAwait(false))
                                return true;
                    }
                    return false;
                }));
                }

                // Extra steps from the caller run after the save step and the upload steps.
                foreach (var i in additionalDialogItems)
                    opts.Items.Add(i);

                // The dialog is not awaited, and its callback only logs an exception.
                dialogService.ShowDialog(NavigationConsts.Dialogs.MultiProgressDialog, new DialogParameters { { "Options", opts } }, (dialogResult) =>
                {
                    if (dialogResult.Exception != null)
                        logger.LogException(dialogResult.Exception, "Dialog result Exception");
                });

                // The overall success comes from executing the steps, not from the dialog's
                // result.
                return await opts.ExecuteAsync();
            }
            else
                return true;
        }
    }
}
