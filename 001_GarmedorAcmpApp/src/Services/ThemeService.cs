/*
 * Applies a light or dark theme at runtime. It re-initialises the Material library with that
 * theme's colour configuration, copies the theme's primary colour into the app's PrimaryColor
 * resource, and then tints the status bar. The status bar colour is read from the application
 * resources only after those steps, so it reflects the resources as they stand once the theme has
 * been applied.
 */
using Garmedor.Xamarin.DeviceServices;
using Prism;
using System.Linq;
using Xamarin.Forms;
using Material = XF.Material.Forms.Material;

namespace Garmedor.Acmp.App.Services
{
    public class ThemeService : IThemeService
    {
        private readonly IStatusBarService statusBarService;
        /// <summary>
        /// Resource key looked up in Application.Current.Resources to get the status bar colour.
        /// </summary>
        private readonly string colorName;

        public ThemeService(IStatusBarService statusBarService)
        {
            colorName = "Material.Color.PrimaryVariant";
            this.statusBarService = statusBarService;
        }

        public Themes CurrentTheme { get; private set; }

        public void SwitchTheme(Themes theme)
        {
            CurrentTheme = theme;

            if (theme == Themes.Dark)
            {
                Material.Init(PrismApplicationBase.Current, new XF.Material.Forms.Resources.MaterialConfiguration
                {
                    ColorConfiguration = Garmedor.Acmp.App.Themes.Dark.ColorConfiguration,           
                });
                // Overwrites PrimaryColor in the first merged dictionary, so views that use that
                // key pick up the new theme's primary colour.
                Application.Current.Resources.MergedDictionaries.FirstOrDefault()["PrimaryColor"] = Garmedor.Acmp.App.Themes.Dark.ColorConfiguration.Primary; 


            }
            else if (theme == Themes.Light)
            {
                Material.Init(PrismApplicationBase.Current, new XF.Material.Forms.Resources.MaterialConfiguration
                {
                    ColorConfiguration = Garmedor.Acmp.App.Themes.Light.ColorConfiguration,
                });
                Application.Current.Resources.MergedDictionaries.FirstOrDefault()["PrimaryColor"] = Garmedor.Acmp.App.Themes.Light.ColorConfiguration.Primary;

            }


            // For a theme other than Dark or Light only CurrentTheme changes, and the status bar
            // still gets the colour currently stored under colorName.
            statusBarService.SetColor((Color)Application.Current.Resources[colorName]);
        }

    }
}
