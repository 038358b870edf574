/*
 * Binds the interface settings page to IInterfaceSettings and adds the side effects each change
 * needs. A language change sets the UI culture, shows a dialog and reloads the current navigation
 * path. Switching vibration on gives one vibration as feedback. A dark-mode change switches the
 * theme, except on iOS, where it is refused and the bound switch is reset.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    public class InterfaceSettingsPageViewModel : BaseViewModel
    {
        private readonly IVibrationService vibrationService;
        private readonly IThemeService themeService;
        private readonly IToastService toastService;

        #region Public Constructors    
        private readonly IInterfaceSettings settings;

        /// <summary>
        /// The names offered for selection come from SupportedLanguages, and the SelectedLanguage
        /// setter parses them back into the Languages enum.
        /// </summary>
        public IEnumerable<string> Languages => SupportedLanguages.GetNames();

        public string SelectedLanguage
        {
            // If the stored int is not a defined member of the enum, Enum.GetName returns null.
            get => Enum.GetName(typeof(Libs.Models.Languages), settings.AppLanguage);
            set
            {
                // Null, unparseable or unchanged values are ignored, so re-selecting the current
                // language shows no dialog and causes no reload. If TryGetCulture fails, the
                // language is still stored, but the culture stays as it was and no reload happens.
                if (value != null)
                {
                    if (Enum.TryParse<Libs.Models.Languages>(value, out var language))
                    {
                        if(settings.AppLanguage != language)
                        {
                            settings.AppLanguage = language;

                            if (SupportedLanguages.TryGetCulture(language, out var culture))
                            {
                                CultureInfo.CurrentUICulture = culture;

                                ShowDialog(TextResources.ReloginLanguageChange);

                                // Starts navigation to reload the current path so texts in the
                                // new culture show; this setter does not wait until navigation ends.
                                _ = this.NavigateAsync(this.NavigationService.GetNavigationUriPath());
                            }
                        }
                    }
                }
            }
        }

        public bool IsVibrationEnabled
        {
            get => this.settings.IsVibrationEnabled;
            set
            {
                // The device vibrates only on a false-to-true change, and before the new value is
                // stored.
                if (this.settings.IsVibrationEnabled != value && value)
                    vibrationService.Vibrate();

                this.settings.IsVibrationEnabled = value;
            }
        }

        public bool IsDarkModeEnabled
        {
            get => this.settings.IsDarkModeEnabled;
            set
            {
                if (value != this.settings.IsDarkModeEnabled)
                {
                    if (Device.RuntimePlatform == "iOS")
                    {
                        ShowDialog(TextResources.DarkModeSettingsiOS);

                        // The stored value was never changed, so this notification makes the bound
                        // switch read the old value back and flip back.
                        this.RaisePropertyChanged(nameof(IsDarkModeEnabled));

                        return;
                    }

                    // The theme is applied before the setting is stored. If SwitchTheme throws,
                    // the setting keeps its old value.
                    if (value)
                        themeService.SwitchTheme(Services.Themes.Dark);
                    else
                        themeService.SwitchTheme(Services.Themes.Light);

                    ShowDialog(TextResources.ReloginThemeChange);

                    this.settings.IsDarkModeEnabled = value;
                }
            }
        }

        public InterfaceSettingsPageViewModel(INavigationService navigationService, BaseViewModelOptions options, IInterfaceSettings settings, IVibrationService vibrationService, IThemeService themeService, IToastService toastService) : base(navigationService, options)
        {
            this.vibrationService = vibrationService;
            this.settings = settings;
            this.themeService = themeService;
            this.toastService = toastService;
        }
        #endregion
    }
}
