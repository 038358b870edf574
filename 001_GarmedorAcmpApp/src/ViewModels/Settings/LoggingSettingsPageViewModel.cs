using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Libs.Helper;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Logger;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    /// <summary>
    /// ViewModel for the logging settings page
    /// </summary>
    public class LoggingSettingsPageViewModel : BaseViewModel
    {
        #region private Properties

        /// <summary>
        /// Only files with this extension are counted, zipped and deleted; the zip itself and any
        /// other files in the log folder are left alone.
        /// </summary>
        private const string FileLogExtension = ".sil";

        private readonly string zipFileName;
        private readonly IShareService shareService;
        private readonly ILoggerEx loggerEx;

        #endregion

        #region public  Properties

        /// <summary>
        /// The logging settings
        /// </summary>
        public ILoggingSettings Settings { get; }

        /// <summary>
        /// Command to share the log files
        /// </summary>
        public ICommand ShareLogCommand { get; }

        /// <summary>
        /// Command to clear the log files
        /// </summary>
        public ICommand ClearLogCommand { get; }

        /// <summary>
        /// The current size of the log files
        /// </summary>
        public long LogFileSize => GetLogFiles().Select(x => x.Length).Aggregate(0L, (result, item) => result + item);



        #endregion
        
        #region Life Cycle

        /// <summary>
        /// Initializes a new instance of the<see cref="LoggingSettingsPageViewModel"/> class.
        /// </summary>
        public LoggingSettingsPageViewModel(INavigationService navigationService,
            BaseViewModelOptions options,
            ILoggingSettings settings,
            IShareService shareService,
            ILoggerEx loggerEx)
            : base(navigationService, options)
        {
            // Initialize properties
            this.Settings = settings;
            this.shareService = shareService;
            this.loggerEx = loggerEx;

            // The zip lives in the log folder but is not picked up as a log file, because its
            // extension differs from the log extension.
            zipFileName = Path.Combine(this.Settings.FileLoggingPath, "Logs.zip");

            // Finalize Commands
            ShareLogCommand = new DelegateCommand(async () => await ExecuteShareLogCommand())
                .ObservesCanExecute(() => ActivityState.IsIdle)
                .ObservesCanExecute(() => Settings.EnableFileLogging);

            // Clearing is not tied to EnableFileLogging, so files left from earlier sessions can
            // still be removed after file logging is switched off.
            ClearLogCommand = new DelegateCommand(async () => await ExecuteClearLogCommand())
                .ObservesCanExecute(() => ActivityState.IsIdle);
        }

        /// <summary>
        /// Rebuilds the logger from the settings as the page is left, so toggles made here only
        /// take effect on leaving.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            //Use the new settings to create a new logger instance
            MultiLogger logger = LoggerCreator.GetAppLoggerBasedOnSettings(Settings);

            //Update the logger and disable cache if no logger is to be created
            loggerEx.UpdateLogger(logger);
            // Non-short-circuit OR of two flags; the logger stays active if either TCP or file
            // logging is on, and is inactive only when both are off.
            loggerEx.IsActive = Settings.EnableTcpLogging | Settings.EnableFileLogging;

            base.OnNavigatedFrom(parameters);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Excecute the command to share the log files
        /// </summary>
        private async Task ExecuteShareLogCommand()
        {
            //Only zip log files
            if (GetLogFiles().Any())
            {
                //Create new zip
                if (File.Exists(zipFileName))
                {
                    // Deleted first so the archive is built from scratch instead of gaining
                    // entries on top of an old zip.
                    File.Delete(zipFileName);
                }

                //Add log files to zip
                List<(string, MemoryStream)> files = new List<(string, MemoryStream)>();

                foreach (FileInfo file in GetLogFiles())
                {
                    MemoryStream stream = new MemoryStream();

                    // FileShare.ReadWrite lets the copy open a log file the active logger still
                    // holds open for writing.
                    using (FileStream fileStream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        fileStream.CopyTo(stream);
                    }

                    // Rewinds the copy so the later CopyTo into the zip entry starts at the first
                    // byte and not at the end.
                    stream.Seek(0, SeekOrigin.Begin);
                    files.Add((file.Name, stream));
                }

                //Open zip file ...
                using (FileStream zipFile = new FileStream(zipFileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    //... and update it.
                    using (ZipArchive archive = new ZipArchive(zipFile, ZipArchiveMode.Update))
                    {
                        // Files are read fully into memory before the zip is opened, so the whole
                        // log set is held in RAM at once.
                        foreach ((string name, MemoryStream stream) file in files)
                        {
                            //Create new entry for the file in the zip file ...
                            using (Stream entryStream = archive.CreateEntry(file.name).Open())
                            {
                                file.stream.CopyTo(entryStream);
                            }

                            // Each buffer is released once its entry is written; an exception
                            // partway through leaves the remaining streams undisposed.
                            file.stream.Dispose();
                        }
                    }
                }

                //Share zipped files
                await shareService.ShareFileAsync(TextResources.ShareLog, zipFileName);
            }
        }

        /// <summary>
        /// Delete all log files
        /// </summary>
        private async Task ExecuteClearLogCommand()
        {
            //Only if log files exist
            if (GetLogFiles().Any())
            {
                bool confirm = await UserDialogs.ConfirmAsync(TextResources.ConfirmationNeeded_ClearLog, TextResources.ConfirmationNeeded, TextResources.Yes, TextResources.No);

                if (confirm)
                {
                    //Delete all files
                    foreach (FileInfo file in GetLogFiles())
                    {
                        File.Delete(file.FullName);
                    }

                    // LogFileSize is computed on each read, so the binding has to be told to read
                    // it again after the delete.
                    RaisePropertyChanged(nameof(this.LogFileSize));
                }
            }
        }

        /// <summary>
        /// Searches only the top folder, not subfolders, and throws if the logging path does not
        /// exist.
        /// </summary>
        private IEnumerable<FileInfo> GetLogFiles() => Directory.GetFiles(Settings.FileLoggingPath, $"*{FileLogExtension}").Select(x => new FileInfo(x));

        #endregion
    }
}
