/*
 * Stores app-wide settings as entries in the preferences service and exposes three injected
 * sub-settings objects through IAppSettings. Each property reads or writes the preferences service
 * on every access, keyed by the property's own name, so nothing is cached in this object. List
 * properties are stored as XML strings. Dashboards and default queries pass the concrete AcmpData
 * subtypes to the serializer so their derived items can be read back. Only EnableDeveloperSettings
 * raises a change notification when set.
 */
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Serialization;

namespace Garmedor.Acmp.App.ViewModels.Settings
{
    public class AppSettings : BindableBase, IAppSettings
    {
        public IConnectionSettings ConnectionSettings { get; set; }
        public IInterfaceSettings InterfaceSettings { get; set; }
        public ILoggingSettings LoggingSettings { get; set; }

        private IPreferencesService preferencesService;
        private ISecureStorageService secureStorage;

        /// <summary>
        /// Holds every non-abstract class in AcmpData's assembly whose direct base is AcmpData;
        /// deeper subclasses are not included. The array is built once per instance and passed to
        /// XML serialization as known types.
        /// </summary>
        private Type[] acmpDataSubtypes = typeof(AcmpData).Assembly.GetTypes().Where(t => t.BaseType == typeof(AcmpData) && t.IsAbstract == false).ToArray();

        public AppSettings(IPreferencesService preferencesService, ISecureStorageService secureStorage,
            ILoggingSettings loggingSettings, IInterfaceSettings interfaceSettings, IConnectionSettings connectionSettings)
        {
            this.preferencesService = preferencesService;
            this.secureStorage = secureStorage;

            ConnectionSettings = connectionSettings;
            InterfaceSettings = interfaceSettings;
            LoggingSettings = loggingSettings;
        }

        public bool EnableDeveloperSettings
        {
            get => preferencesService.Get(nameof(EnableDeveloperSettings), false);
            set 
            {
                preferencesService.Set(nameof(EnableDeveloperSettings), value);
                RaisePropertyChanged(nameof(EnableDeveloperSettings));
            }
        }

        public List<UserDashboard> UserDashboards
        {
            // A missing key yields an empty array element, which deserializes to an empty list.
            // Each read builds a new list from the stored string, so editing it in place persists
            // nothing; assign the property to save.
            get => preferencesService.Get(nameof(UserDashboards), "<ArrayOfUserDashboard />").XmlDeserializeFromString<List<UserDashboard>>(acmpDataSubtypes);
            // No change notification is raised, so bound views are not told about the new value.
            set => preferencesService.Set(nameof(UserDashboards), value.XmlSerializeToString(false, acmpDataSubtypes));
        }

        public bool AcceptedPrivacy
        {
            get => preferencesService.Get(nameof(AcceptedPrivacy), false);
            set => preferencesService.Set(nameof(AcceptedPrivacy), value);
        }

        public bool CompletedFirstSteps
        {
            get => preferencesService.Get(nameof(CompletedFirstSteps), false);
            set => preferencesService.Set(nameof(CompletedFirstSteps), value);
        }

        /// <summary>
        /// These explicit members return the same objects as the public settable properties, so
        /// replacing a public one also changes what IAppSettings callers see.
        /// </summary>
        IConnectionSettings IAppSettings.ConnectionSettings => ConnectionSettings;

        ILoggingSettings IAppSettings.LoggingSettings => LoggingSettings;

        IInterfaceSettings IAppSettings.InterfaceSettings => InterfaceSettings;

        public string LoginCacheItems
        {
            get => preferencesService.Get(nameof(LoginCacheItems), string.Empty);
            set => preferencesService.Set(nameof(LoginCacheItems), value);
        }

        public bool UseBiometricsForLogin
        {
            get => preferencesService.Get(nameof(UseBiometricsForLogin), false);
            set => preferencesService.Set(nameof(UseBiometricsForLogin), value);
        }

        public bool SavePassword
        {
            get => preferencesService.Get(nameof(SavePassword), false);
            set => preferencesService.Set(nameof(SavePassword), value);
        }

        public List<UserDefaultQuery> UserDefaultQueries
        {
            get => preferencesService.Get(nameof(UserDefaultQueries), "<ArrayOfUserDefaultQuery />").XmlDeserializeFromString<List<UserDefaultQuery>>(acmpDataSubtypes);
            set => preferencesService.Set(nameof(UserDefaultQueries), value.XmlSerializeToString(false, acmpDataSubtypes));
        }

        public List<SelectedSortInfo> SortMethods
        {
            // No known-type list is passed here, unlike for dashboards and default queries.
            get => preferencesService.Get(nameof(SortMethods), "<ArrayOfSelectedSortInfo />").XmlDeserializeFromString<List<SelectedSortInfo>>();
            set => preferencesService.Set(nameof(SortMethods), value.XmlSerializeToString(false));
        }
    }
}
