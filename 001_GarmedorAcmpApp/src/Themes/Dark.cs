/*
 * Supplies the dark-mode Material color set: near-black primary, variant and surface shades, a
 * blue secondary, a red error color, and white for text drawn on each.
 */
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Themes
{
    public static class Dark
    {
        /// <summary>
        /// Expression-bodied, so every read builds a new configuration object, and changing one
        /// instance does not affect later reads.
        /// </summary>
        public static XF.Material.Forms.Resources.MaterialColorConfiguration ColorConfiguration => new XF.Material.Forms.Resources.MaterialColorConfiguration()
        {
            Primary = Color.FromHex("#1a1a1a"),
            PrimaryVariant = Color.FromHex("#171717"),
            OnPrimary = Color.White,
            Secondary = Color.FromHex("#345c76"),
            SecondaryVariant = Color.FromHex("#1c1c1c"),
            OnSecondary = Color.White,
            Background = Color.FromHex("#232329"),
            OnBackground = Color.White,
            Surface = Color.FromHex("#282828"),
            OnSurface = Color.White,
            Error = Color.FromHex("#d50000"),
            OnError = Color.White
        };
    }
}
