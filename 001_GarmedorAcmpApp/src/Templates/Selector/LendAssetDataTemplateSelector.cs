/*
 * Chooses the list item template for each AssetInfo, showing it normally or disabled based on its
 * nullable lent state and the ShouldEnableWhenLent flag. Both templates are built once in the
 * constructor and reused for every item.
 */
using Garmedor.Acmp.App.Templates;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Templates.Selector
{
    public class LendAssetDataTemplateSelector : DataTemplateSelector
    {
        public bool ShouldEnableWhenLent
        {
            get;
            set;
        }

        private readonly DataTemplate asset;
        private readonly DataTemplate disabledAsset;
        public LendAssetDataTemplateSelector()
        {
            asset = new AssetItemTemplate();
            disabledAsset = new DisabledAssetItemTemplate();
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if(item is AssetInfo assetInfo)
            {
                // A null lent state always gets the normal template, whatever the flag says.
                if (!assetInfo.IsLent.HasValue)
                    return asset;

                // When true, the rule flips so that lent assets are enabled and unlent ones
                // disabled; for example, IsLent true gives the normal template.
                if(ShouldEnableWhenLent)
                {
                    if (!assetInfo.IsLent.Value)
                        return disabledAsset;
                    else
                        return asset;
                }
                else
                {
                    if (!assetInfo.IsLent.Value)
                        return asset;
                    else
                        return disabledAsset;
                }
            }

            // Any item that is not an AssetInfo, null included, throws here.
            throw new System.InvalidOperationException();
        }
    }
}
