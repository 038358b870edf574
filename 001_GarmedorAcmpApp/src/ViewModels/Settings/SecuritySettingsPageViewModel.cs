/*
 * Shows the Sics and ACMP servers of the current connection and the fingerprint of the certificate
 * last used, and lets the user delete the stored trusted certificates. The server texts are read
 * from the connection settings, but only while acmpService reports a connection; otherwise each
 * returns the NotConnected text. The fingerprint is recomputed on every OnNavigatedTo from the
 * file at LastUsedCertificatePath. The delete command asks for confirmation and then removes the
 * files in CertificateFolder.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Acr.UserDialogs;
using System;
using System.IO;

using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    /// <summary>
    /// ViewModel for the security settings page
    /// </summary>
    public class SecuritySettingsPageViewModel : BaseViewModel
    {
        #region private Fields

        private readonly IConnectionSettings connectionSettings;

        private readonly IAcmpService acmpService;

        /// <summary>
        /// Starts as the NotConnected text and is changed only in OnNavigatedTo while connected, so
        /// arriving disconnected leaves whatever value it last held.
        /// </summary>
        private string currentServerFingerprint = TextResources.NotConnected;

        #endregion

        #region public  Properties

        /// <summary>
        /// Command to delete the trusted server certificates
        /// </summary>
        public ICommand DeleteTrustedCertificatesCommand { get; set; }

        /// <summary>
        /// Read live from the service on every access. No change notification for it is raised
        /// here.
        /// </summary>
        public bool IsConnected => acmpService.IsConnected;

        /// <summary>
        /// The sics connection information recieved from the settings
        /// </summary>
        public string SicsServerInformation
        {
            get
            {
                if (!IsConnected)
                {
                    return TextResources.NotConnected;
                }

                // Example: server "host" with port 8080 gives "host:8080".
                return $"{connectionSettings.LastUsedSicsServer}:{connectionSettings.LastUsedSicsPort}";
            }
        }

        /// <summary>
        /// The acmp server information recieved from the settings
        /// </summary>
        public string AcmpServerInformation
        {
            get
            {
                if (!IsConnected)
                {
                    return TextResources.NotConnected;
                }

                // A missing server name shows as an empty string rather than null.
                return connectionSettings.LastUsedAcmpServer ?? String.Empty;
            }
        }

        /// <summary>
        /// The current trusted server certificate fingerprint
        /// </summary>
        public string CurrentServerFingerprint
        {
            get
            {
                return currentServerFingerprint;
            }
            set
            {
                SetProperty(ref currentServerFingerprint, value);
            }
        }

        #endregion


        #region Life Cycle

        /// <summary>
        /// Initializes a new instance of the <see cref="SecuritySettingsPageViewModel"/> class.
        /// </summary>
        public SecuritySettingsPageViewModel(INavigationService navigationService, BaseViewModelOptions options, IConnectionSettings connectionSettings, IAcmpService acmpService)
            : base(navigationService, options)
        {
            // Initialize properties
            this.connectionSettings = connectionSettings;
            this.acmpService = acmpService;

            // Finalize Commands
            DeleteTrustedCertificatesCommand = new DelegateCommand(async () => await ExecuteDeleteTrustedCertificatesCommand())
                .ObservesCanExecute(() => ActivityState.IsIdle);

        }

        #endregion

        #region Methods

        /// <summary>
        /// Excecutes the command for deleting trusted server certificates
        /// </summary>
        private async Task ExecuteDeleteTrustedCertificatesCommand()
        {
            // Nothing is deleted unless the user confirms.
            bool confirm = await UserDialogs.ConfirmAsync(TextResources.ConfirmationNeeded_DeleteTrustedCertificates, TextResources.ConfirmationNeeded,
                TextResources.Yes, TextResources.No);

            if (confirm)
            {
                // EnumerateFiles without a search option lists only the folder's top level, so
                // subfolders and their files are left in place. CurrentServerFingerprint is not
                // updated afterwards.
                foreach (string file in Directory.EnumerateFiles(connectionSettings.CertificateFolder))
                {
                    File.Delete(file);
                    // Logs each deleted path on its own line.
                    Logger.LogInformation($"Deleted {file}");
                }
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (IsConnected)
            {
                // A null or empty path shows NoCertificateFound instead of reading a file.
                if (!string.IsNullOrEmpty(connectionSettings.LastUsedCertificatePath))
                {
                    X509Certificate currentCertificate = X509Certificate.CreateFromCertFile(connectionSettings.LastUsedCertificatePath);
                    // GetCertHashString gives the certificate's SHA-1 hash as a hex string, which
                    // is inserted into the CertFingerprint format text.
                    CurrentServerFingerprint = string.Format(TextResources.CertFingerprint, currentCertificate.GetCertHashString());
                }
                else
                {
                    CurrentServerFingerprint = TextResources.NoCertificateFound;
                }
            }
            // The fingerprint is set before the base handler runs.
            base.OnNavigatedTo(parameters);
        }

        #endregion
    }
}
