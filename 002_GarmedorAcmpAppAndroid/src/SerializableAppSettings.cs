namespace Garmedor.Acmp.App.Libs.Modules
{
    /// <summary>
    /// The app settings as settings.xml holds them (ReadSettingsFile in MainActivity). MainActivity
    /// gives it and each of its settings the App after LoadApplication.
    /// </summary>
    public class SerializableAppSettings
    {
        public static App? App { get; set; }

        public class SerializableConnectionSettings
        {
            public static App? App { get; set; }
        }

        public class SerializableLoggingSettings
        {
            public static App? App { get; set; }
        }

        public class SerializableInterfaceSettings
        {
            public static App? App { get; set; }
        }
    }
}
