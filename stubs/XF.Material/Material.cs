// Stands in for XF.Material's start-up (XF.Material.Forms.Material.Init, MaterialConfiguration,
// MaterialColorConfiguration): Init puts the theme's colours into the application's resources as
// "Material.Color.<Name>", where the XAML's DynamicResource look-ups find them.
using Xamarin.Forms;
using XF.Material.Forms.Resources;

namespace XF.Material.Forms
{
    public static class Material
    {
        public static void Init(Application app, MaterialConfiguration configuration)
        {
            foreach (var property in typeof(MaterialColorConfiguration).GetProperties())
            {
                app.Resources["Material.Color." + property.Name] = property.GetValue(configuration.ColorConfiguration);
            }
        }
    }
}

namespace XF.Material.Forms.Resources
{
    public class MaterialConfiguration
    {
        public MaterialColorConfiguration ColorConfiguration { get; set; } = new MaterialColorConfiguration();
    }

    public class MaterialColorConfiguration
    {
        public Color Primary { get; set; }
        public Color PrimaryVariant { get; set; }
        public Color OnPrimary { get; set; }
        public Color Secondary { get; set; }
        public Color SecondaryVariant { get; set; }
        public Color OnSecondary { get; set; }
        public Color Background { get; set; }
        public Color OnBackground { get; set; }
        public Color Surface { get; set; }
        public Color OnSurface { get; set; }
        public Color Error { get; set; }
        public Color OnError { get; set; }
    }
}
