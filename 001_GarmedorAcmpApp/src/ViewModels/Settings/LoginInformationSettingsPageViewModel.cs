using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Logging;
using Newtonsoft.Json;
using Prism.Mvvm;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    /// <summary>
    /// ViewModel for the login information settings page
    /// </summary>
    public class LoginInformationSettingsPageViewModel : BaseViewModel
    {
        #region private Fields

        private IConnectionSettings connectionSettings;

        #endregion

        #region public  Properties

        /// <summary>
        /// The sics server address recieved from the settings
        /// </summary>
        public string SicsServerAddress => connectionSettings.LastUsedSicsServer + ":" + connectionSettings.LastUsedSicsPort.ToString();

        /// <summary>
        /// The acmp server name recieved from the settings
        /// </summary>
        public string AcmpServerName => connectionSettings.LastUsedAcmpServer;

        /// <summary>
        /// The domain recieved from the settings
        /// </summary>
        public string Domain => connectionSettings.LastUsedDomain;

        /// <summary>
        /// The user name recieved from the settings
        /// </summary>
        public string User => connectionSettings.LastUsedUserName;

        /// <summary>
        /// Returns the login qr code data
        /// </summary>
        public string Code
        {
            // Built fresh on every read, so the code always reflects the current connection
            // settings.
            get
            {
                LoginQrCodeData data = new LoginQrCodeData
                {
                    Acmp = connectionSettings.LastUsedAcmpServer,
                    Domain = connectionSettings.LastUsedDomain,
                    Port = connectionSettings.LastUsedSicsPort,
                    Sics = connectionSettings.LastUsedSicsServer,
                    Username = connectionSettings.LastUsedUserName,
                    AcmpServerId = connectionSettings.LastUsedAcmpServerId

                };

                // The QR payload is the JSON form of LoginQrCodeData, so renaming its properties
                // changes what a scanner must parse.
                string json = JsonConvert.SerializeObject(data);

                return json;
            }
        }

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="LoginInformationSettingsPageViewModel"/> class.
        /// </summary>
        public LoginInformationSettingsPageViewModel(INavigationService navigationService, BaseViewModelOptions options, IConnectionSettings connectionSettings)
            : base(navigationService, options)
        {
            // Initialize properties
            this.connectionSettings = connectionSettings;
        }


    }
}
