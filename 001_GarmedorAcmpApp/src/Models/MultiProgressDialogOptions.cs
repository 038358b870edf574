/*
 * Runs a list of progress steps one after another behind a dialog, letting the user retry a failed
 * step or cancel the whole run. ShowAndExecuteAsync opens the dialog with this object as its
 * "Options" parameter and then runs the steps. ExecuteAsync needs a dialog set through SetDialog,
 * because it asks that dialog whether to retry and closes it at the end. A single cancellation
 * source is shared by Cancel and every step.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.App.ViewModels.Dialogs;
using Garmedor.Logging;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Models
{
    public class MultiProgressDialogOptions
    {
        private readonly ILogger logger;
        /// <summary>
        /// Created once and never replaced, so after Cancel every later run of this instance that
        /// has steps returns false at its first step.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;
        private MultiProgressDialogViewModel dialog;

        /// <summary>
        /// Steps must be added before ExecuteAsync starts; changing the list during the foreach
        /// makes the enumerator throw.
        /// </summary>
        public IList<ProgressItem> Items { get; }
        public CancellationToken CancellationToken { get => cancellationTokenSource.Token; }


        public MultiProgressDialogOptions(ILogger logger)
        {
            this.logger = logger;
            this.cancellationTokenSource = new CancellationTokenSource();

            this.Items = new List<ProgressItem>();
        }

        internal void SetDialog(MultiProgressDialogViewModel dialog)
        {
            this.dialog = dialog;
            this.logger.LogDebug("Dialog opened");
        }

        public async Task<bool> ShowAndExecuteAsync(IDialogServiceEx dialogService)
        {
            using (this.logger.TrackMethod())
            {
                // The callback only logs a dialog exception; the method's result comes from
                // ExecuteAsync alone.
                dialogService.ShowDialog("MultiProgressDialog", new Prism.Services.Dialogs.DialogParameters { { "Options", this } }, dialogResult =>
                {
                    if (dialogResult.Exception != null)
                    {
                        this.logger.LogException(dialogResult.Exception, "Dialog result Exception");
                    }
                });

                return await this.ExecuteAsync().ConfigureAwait(false);
            }
        }

        public async Task<bool> ExecuteAsync()
        {
            using (this.logger.TrackMethod())
            {
                try
                {
                    foreach (var item in this.Items)
                    {
                        using (this.logger.TrackMethod("Action: " + item.Title))
                        {
                            // Cancellation is checked here before each step and again after every
                            // attempt, so a cancel during a step that succeeds still ends the run
                            // with false.
                            if (this.cancellationTokenSource.IsCancellationRequested) { return false; }

                            bool retry;
                            do
                            {
                                retry = false;
                                bool itemSuccessful = true;
                                try
                                {
                                    // An exception from the step counts as a failure, so it leads
                                    // to the retry prompt instead of ending the run.
                                    itemSuccessful = await item.ExecuteAsync(this.CancellationToken).ConfigureAwait(false);
                                }
                                catch (Exception e)
                                {
                                    this.logger.LogException(e);
                                    itemSuccessful = false;
                                }

                                if (this.cancellationTokenSource.IsCancellationRequested) { return false; }
                                if (!itemSuccessful)
                                {
                                    this.logger.LogDebug("Action failed");
                                    // A retry repeats the same step. Example: with steps A, B and
                                    // C, if B fails once, the user retries, and then B and C
                                    // succeed, the result is true.
                                    retry = await this.dialog.ShouldRetry().ConfigureAwait(false);

                                    logger.LogDebug("Retry: " + retry);
                                    if (!retry) { return false; }
                                }
                            } while (retry);
                        }
                    }
                }
                finally
                {
                    this.logger.LogDebug("Dialog closing");
                    // Runs on every exit, including the early false returns and exceptions, so the
                    // dialog is closed on each path.
                    this.dialog.Close();
                }

                // Reached only when every step succeeded; an empty Items list also returns true.
                return true;
            }
        }

        public void Cancel()
        {
            this.logger.LogDebug("Dialog canceled");
            // Only signals the token. A running step stops only if it watches
            // ProgressItem.CancellationToken; otherwise the loop notices at its next check.
            this.cancellationTokenSource.Cancel();
        }
    }
}
