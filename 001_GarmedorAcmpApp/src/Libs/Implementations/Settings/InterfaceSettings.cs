/*
 * Stores the app language and the vibration and dark-mode flags in an IPreferencesService, keyed
 * by each property's own name. No values are cached: every get reads the stored value, and every
 * set writes it and then raises PropertyChanged so bound views refresh.
 */
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Xamarin.DeviceServices;
using Prism.Mvvm;
using Garmedor.Acmp.App.Libs.Models;

namespace Garmedor.Acmp.App.Libs.Implementations.Settings
{
    public class InterfaceSettings : BindableBase, IInterfaceSettings
    {
        private IPreferencesService preferencesService;

        public InterfaceSettings(IPreferencesService preferencesService)
        {
            this.preferencesService = preferencesService;
        }

        public Languages AppLanguage
        {
            get
            {
                // The language is stored as its int value. When nothing is stored, the default 0
                // is cast back, so the enum member with value 0 is the fallback language.
                return (Languages)preferencesService.Get(nameof(AppLanguage), 0);
            }
            set
            {
                preferencesService.Set(nameof(AppLanguage), (int)value);
                RaisePropertyChanged(nameof(AppLanguage));
            }
        }

        public bool IsVibrationEnabled
        {
            get
            {
                return preferencesService.Get(nameof(IsVibrationEnabled), false);
            }
            set
            {
                preferencesService.Set(nameof(IsVibrationEnabled), value);
                RaisePropertyChanged(nameof(IsVibrationEnabled));
            }
        }

        public bool IsDarkModeEnabled
        {
            get
            {
                return preferencesService.Get(nameof(IsDarkModeEnabled), false);
            }
            set
            {
                preferencesService.Set(nameof(IsDarkModeEnabled), value);
                // The notification is raised even when the value written equals the stored one.
                RaisePropertyChanged(nameof(IsDarkModeEnabled));
            }
        }
    }
}
