/*
 * Holds the state behind the about page: the app version, the commands that open the website and
 * the privacy and license pages, and a hidden tap counter that turns on developer settings. The
 * website and page commands can run only while the shared activity state is idle. The tap counter
 * is reset each time the page is navigated to, so taps from an earlier visit do not count.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace Garmedor.Acmp.App.ViewModels
{
    public class AboutPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Number of taps needed on the developer settings command before the setting is switched
        /// on.
        /// </summary>
        private const int RequiredTaps = 7;
        private readonly IAppSettings appSettings;
        /// <summary>
        /// Counts down with each tap and is reset in OnNavigatedTo.
        /// </summary>
        private int requiredTapsLeft = AboutPageViewModel.RequiredTaps;
        public ICommand EnableDeveloperSettingsCommand { get; }
        public ICommand OpenWebCommand { get; }
        public ICommand OpenPrivacyCommand { get; }
        public ICommand OpenLicenseCommand { get; }


        public Version FullVersion => Assembly.GetExecutingAssembly().GetName().Version;
        public string ShortVersion => this.FullVersion.ToString(3);

        public AboutPageViewModel(INavigationService navigationService, IDeviceService device, BaseViewModelOptions options, IAppSettings appSettings, ILaunchService launchService) : base(navigationService, options)
        {
            this.appSettings = appSettings;

            // ObservesCanExecute makes Prism re-check whether the command can run whenever
            // ActivityState.IsIdle raises a property change, so the command is disabled while a
            // busy block is open.
            this.OpenWebCommand = new DelegateCommand(() =>
            {
                launchService.Open(new Uri("https://vendor.example"));

            }).ObservesCanExecute(() => this.ActivityState.IsIdle);

            this.EnableDeveloperSettingsCommand = new DelegateCommand(() =>
            {
                this.ExecuteEnableDeveloperSettings();

            });
            this.OpenPrivacyCommand = new DelegateCommand(async () => await this.NavigateAsync("Privacy")).ObservesCanExecute(() => this.ActivityState.IsIdle);
            this.OpenLicenseCommand = new DelegateCommand(async () => await this.NavigateAsync("License")).ObservesCanExecute(() => this.ActivityState.IsIdle);
        }
    
        private void ExecuteEnableDeveloperSettings()
        {
            if(!this.appSettings.EnableDeveloperSettings)
            {
                // With a count of 7, taps one to six lower it to 1, and the seventh tap finds 1
                // and turns the setting on. Once the setting is on, further taps do nothing.
                if(this.requiredTapsLeft == 1)
                {
                    this.appSettings.EnableDeveloperSettings = true;
                    this.ShowDialog(TextResources.DeveloperModeActivated);
                }
                else
                {
                    this.requiredTapsLeft--;
                }
            }
        }


        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The counter is reset before the base handling so that every visit needs a full set
            // of seven taps.
            this.requiredTapsLeft = RequiredTaps;
            base.OnNavigatedTo(parameters);
        }
    }
}
