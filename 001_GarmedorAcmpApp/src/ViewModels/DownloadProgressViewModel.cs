/*
 * View state for a download panel whose actual work is done by delegates passed in by its creator:
 * one starts the download, one reports the local file and its timestamp, one reports the last
 * remote change. A single button command starts a download when none is running and cancels it
 * otherwise, and is enabled only while the activity state is idle and file transfer is supported.
 * Once the download task ends, its continuation resets the button and progress, recomputes
 * visibility through Update and shows a toast on failure. Update compares the local and remote
 * timestamps to decide whether the progress area, the actions and the new-version button text are
 * shown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Resources;
using Prism.Commands;
using Prism.Mvvm;

namespace Garmedor.Acmp.App.ViewModels
{
    public class DownloadProgressViewModel : BindableBase
    {
        /// <summary>
        /// Receives a cancellation token and a callback taking an integer percentage, and yields
        /// whether the download succeeded.
        /// </summary>
        private readonly Func<CancellationToken, Action<int>, Task<bool>> startDownload;
        private readonly Func<(bool, DateTime?)> localFileExists;
        private readonly Func<DateTime?> lastRemoteChange;
        private readonly IUserDialogs userDialogs;
        private readonly IAcmpService acmpService;
        private readonly IActivityState activityState;
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Non-null while a download is running; the button command uses it to choose between
        /// starting and cancelling.
        /// </summary>
        private Task downloadTask;
        public DelegateCommand ButtonCommand { get; }

        private float progress;
        public float Progress { get => progress; set => SetProperty(ref progress, value); }

        private bool progressVisible;
        public bool ProgressVisible { get => progressVisible; set => SetProperty(ref progressVisible, value); }

        private bool actionsVisible;
        public bool ActionsVisible { get => actionsVisible; set => SetProperty(ref actionsVisible, value); }

        private string buttonText;
        public string ButtonText { get => buttonText; set => SetProperty(ref buttonText, value); }


        public DownloadProgressViewModel(IUserDialogs userDialogs, IAcmpService acmpService, IActivityState activityState, Func<CancellationToken,Action<int>, Task<bool>> startDownload, Func<(bool, DateTime?)> localFileExists, Func<DateTime?> lastRemoteChange)
        {
            this.userDialogs = userDialogs;
            this.acmpService = acmpService;
            this.activityState = activityState;
            this.startDownload = startDownload;
            this.localFileExists = localFileExists;
            this.lastRemoteChange = lastRemoteChange;

            ButtonText = TextResources.Download;
            ButtonCommand = new DelegateCommand(() =>
            {
                if (downloadTask == null)
                {
                    StartDownload();
                }
                else
                {
                    CancelDownload();
                }
            }, () => this.activityState.IsIdle && this.acmpService.IsFiletransferSupported()
            );
            // CanExecute depends on the activity state, so every state change re-queries the
            // command.
            this.activityState.OnStateChanged += ActivityState_OnStateChanged;
        }

        ~DownloadProgressViewModel()
        {
            activityState.OnStateChanged -= ActivityState_OnStateChanged;
        }

        private void ActivityState_OnStateChanged(object sender, EventArgs e)
        {
            ButtonCommand.RaiseCanExecuteChanged();
        }

        internal void StartDownload()
        {
            ActionsVisible = false;
            ButtonText = TextResources.Cancel;

            var cts = new CancellationTokenSource();
            cancellationTokenSource = cts;
            // The callback maps a whole percentage to a fraction, e.g. 45 becomes 0.45.
            downloadTask = this.startDownload(cts.Token, (p) => Progress = p / 100f).ContinueWith((t) =>
            {
                // A continuation of a download that has since been replaced leaves the state alone.
                if (cancellationTokenSource != null && cancellationTokenSource != cts)
                {
                    return;
                }
                // Used on every completion, success included, to dispose the token source, clear
                // the task and reset the button text and progress.
                CancelDownload();
                Update();
                // A faulted task or a false result both show the failure toast.
                if(t.IsFaulted || !t.Result)
                {
                    userDialogs.Toast(TextResources.DownloadFailed);
                }
            });
        }
        internal void CancelDownload()
        {
            cancellationTokenSource?.Cancel(true);
            cancellationTokenSource?.Dispose();
            cancellationTokenSource = null;
            // Clearing the task lets the next button press start a new download.
            downloadTask = null;
            ButtonText = TextResources.Download;
            Progress = 0;
        }
        internal void Update()
        {
            var (fileExists, localFileDateUtc) = localFileExists();

            var lastLocal = localFileDateUtc;
            var lastRemote = lastRemoteChange();

            var updateAvailable = false;
            // An update is reported only when both timestamps are known, e.g. local 09:00 and
            // remote 10:00 gives true; if either is missing it stays false.
            if (lastLocal.HasValue && lastRemote.HasValue)
            {
                updateAvailable = lastRemote > lastLocal;
            }

            // The progress area shows when there is no local file or a newer remote one; the
            // actions need an existing file.
            ProgressVisible = (!fileExists) || updateAvailable;
            ActionsVisible = fileExists;

            // Only when no download is running, so a running download keeps its Cancel text.
            if(downloadTask == null && fileExists && updateAvailable)
            {
                ButtonText = TextResources.DownloadNewVersion;
            }
        }
    }
}
