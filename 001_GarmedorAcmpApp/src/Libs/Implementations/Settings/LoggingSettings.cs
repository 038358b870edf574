/*
 * Keeps the logging switches and targets (TCP, file and message logging, the TCP address and the
 * file path) in an IPreferencesService, keyed by each property's own name. Nothing is cached:
 * getters read through on every call, and setters write and then raise PropertyChanged. Two
 * instances built over the same service therefore read the same values, but only the instance
 * whose setter ran sends the notification.
 */
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Xamarin.DeviceServices;
using Prism.Mvvm;

namespace Garmedor.Acmp.App.Libs.Implementations.Settings
{
    public class LoggingSettings : BindableBase, ILoggingSettings
    {
        #region Private Fields
        private IPreferencesService preferencesService;
        #endregion

        #region Properties
        public bool EnableTcpLogging
        {
            // A flag that was never stored reads as false, so each kind of logging stays off until
            // a setter stores true.
            get => preferencesService.Get(nameof(EnableTcpLogging), false);
            set
            {
                preferencesService.Set(nameof(EnableTcpLogging), value);
                RaisePropertyChanged(nameof(EnableTcpLogging));
            }
        }

        public bool EnableFileLogging
        {
            get => preferencesService.Get(nameof(EnableFileLogging), false);
            set
            {
                preferencesService.Set(nameof(EnableFileLogging), value);
                RaisePropertyChanged(nameof(EnableFileLogging));
            }
        }

        public string TcpLoggingAddress
        {
            // With no stored address, the getter returns an empty string rather than null.
            get => preferencesService.Get(nameof(TcpLoggingAddress), string.Empty);
            set
            {
                preferencesService.Set(nameof(TcpLoggingAddress), value);
                RaisePropertyChanged(nameof(TcpLoggingAddress));
            }
        }

        public string FileLoggingPath
        {
            // An unset path also reads as an empty string, so callers must handle that value.
            get => preferencesService.Get(nameof(FileLoggingPath), string.Empty);
            set
            {
                preferencesService.Set(nameof(FileLoggingPath), value);
                RaisePropertyChanged(nameof(FileLoggingPath));
            }
        }

        public bool EnableMessageLogging
        {
            get => preferencesService.Get(nameof(EnableMessageLogging), false);
            set
            {
                preferencesService.Set(nameof(EnableMessageLogging), value);
                RaisePropertyChanged(nameof(EnableMessageLogging));
            }
        }
        #endregion

        #region Public Constructors

        /// <summary>
        /// Every property dereferences this service, so it has to be supplied before any property
        /// is read or written.
        /// </summary>
        public LoggingSettings(IPreferencesService preferencesService)
        {
            this.preferencesService = preferencesService;
        }

        #endregion
    }
}
