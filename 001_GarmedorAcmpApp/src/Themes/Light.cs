/*
 * Supplies the light-mode Material color set with the same slots as the dark one: blue primary
 * shades, white and light-grey backgrounds with dark text on them, and the same secondary and
 * error colors.
 */
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Themes
{
    public static class Light
    {
        /// <summary>
        /// Built anew on every read, so callers never share or mutate one instance.
        /// </summary>
        public static XF.Material.Forms.Resources.MaterialColorConfiguration ColorConfiguration => new XF.Material.Forms.Resources.MaterialColorConfiguration()
        {
            Primary = Color.FromHex("#4e88ae"),
            PrimaryVariant = Color.FromHex("#215a80"),
            OnPrimary = Color.White,
            Secondary = Color.FromHex("#345c76"),
            SecondaryVariant = Color.FromHex("#f0f0f0"),
            OnSecondary = Color.FromHex("#174c6c"),
            Background = Color.White,
            OnBackground = Color.FromHex("#212121"),
            Surface = Color.FromHex("#f5f5f5"),
            OnSurface = Color.FromHex("#202020"),
            Error = Color.FromHex("#d50000"),
            OnError = Color.White
        };
    }
}
