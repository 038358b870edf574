/*
 * Drives the privacy policy step of first-run setup. Construction sets the app language from the
 * device UI culture. Accepting records AcceptedPrivacy and moves on to "ScanLogin", while
 * declining only shows a message and stays on the page. The settings command opens "Settings"
 * while the page is idle.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Prism.Commands;
using Prism.Navigation;
using appResources = Garmedor.Acmp.App.Resources;

namespace Garmedor.Acmp.App.ViewModels.FirstSteps
{
    public class PrivacyPolicyPageViewModel : BaseViewModel
    {
        private readonly IAppSettings appSettings;

        public ICommand AcceptPrivacyPolicyCommand { get; set; }

        public ICommand DeclinePrivacyPolicyCommand { get; set; }

        public ICommand ShowSettingsCommand { get; set; }

        public PrivacyPolicyPageViewModel(
            INavigationService navigationService,
            BaseViewModelOptions options,
            IAppSettings appSettings)
            : base(navigationService, options)
        {
            this.appSettings = appSettings;
            // Runs on every construction and assigns unconditionally, so it overwrites any
            // language stored earlier in AppLanguage.
            this.SetDefaultLanguage();

            AcceptPrivacyPolicyCommand = new DelegateCommand(async () =>
            {
                this.appSettings.AcceptedPrivacy = true;
                await NavigationService.NavigateAsync("ScanLogin");
            });

            DeclinePrivacyPolicyCommand = new DelegateCommand(() =>
            {
                // Declining leaves AcceptedPrivacy untouched and does not navigate.
                this.ShowDialog(appResources.TextResources.Msg_AcceptPrivacyPolicy);
            });

            ShowSettingsCommand = new DelegateCommand(async () =>
            {
                await ExecuteShowSettingsCommand();
            }).ObservesCanExecute(() => ActivityState.IsIdle);
        }
        private async Task ExecuteShowSettingsCommand()
        {
            // Second guard beside ObservesCanExecute. BusyBlock keeps the page busy until the
            // navigation completes, which disables the command meanwhile.
            if (this.ActivityState.IsBusy)
            {
                return;
            }

            using (this.ActivityState.BusyBlock())
            {
                await NavigateAsync("Settings");
            }
        }

        private void SetDefaultLanguage()
        {
            // Matches the exact culture name: "de" and "de-DE" give Deutsch; anything else, such
            // as "de-AT" or "fr-FR", gives English.
            switch (CultureInfo.CurrentUICulture.Name)
            {
                case "de":
                case "de-DE":
                    this.appSettings.InterfaceSettings.AppLanguage = Languages.Deutsch;

                    break;
                case "en":
                    this.appSettings.InterfaceSettings.AppLanguage = Languages.English;

                    break;
                default:
                    this.appSettings.InterfaceSettings.AppLanguage = Languages.English;

                    break;
            }
        }
    }
}
