/*
 * Reports the current theme and switches to another Themes value.
 */
namespace Garmedor.Acmp.App.Services
{
    public interface IThemeService
    {
        Themes CurrentTheme { get; }
        void SwitchTheme(Themes theme);
    }
}
