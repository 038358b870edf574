namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// A field an asset type prescribes, with its default value formatted for display.
    /// </summary>
    public class AssetTypeOrdinatedFieldInfo
    {
        public string Caption { get; set; }

        public bool IsMandatory { get; set; }

        public string DefaultValue { get; set; }
    }
}
