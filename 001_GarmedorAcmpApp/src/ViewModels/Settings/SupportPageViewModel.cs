using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    /// <summary>
    /// ViewModel for the setting support page
    /// </summary>
    public class SupportPageViewModel
    {
        /// <summary>
        /// Open the manual
        /// </summary>
        public ICommand OpenManualCommand { get; set; }

        /// <summary>
        /// Open a mail window
        /// </summary>
        public ICommand SendMailCommand { get; set; }

        #region private Fields

        private readonly IEmailService mailService;

        private readonly IBrowserService browserService;

        #endregion


        #region Life Cycle

        /// <summary>
        /// Initializes a new instance of the<see cref="SupportPageViewModel"/> class.
        /// </summary>
        public SupportPageViewModel(IEmailService mailService, IBrowserService browserService)
        {
            // Initialize properties
            this.browserService = browserService;
            this.mailService = mailService;

            // Initialize Commands
            OpenManualCommand = new DelegateCommand(() => this.browserService.Open("https://docs.example/app-installation/"));

            // Only the recipient list is filled; the other arguments are passed as null.
            SendMailCommand = new DelegateCommand(() => this.mailService.ComposeAsync(null, null, new[] { "support@vendor.example" }, null));

        }

        #endregion

        #region Methods
        #endregion
    }
}
