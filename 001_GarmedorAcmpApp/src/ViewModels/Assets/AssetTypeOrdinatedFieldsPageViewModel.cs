/*
 * Shows a list of asset type fields handed over through navigation and titles the page by the kind
 * of field. Both the list and the title are taken from the navigation parameters before the base
 * navigation handling runs.
 */
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Resources;
using Prism.Navigation;


namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetTypeOrdinatedFieldsPageViewModel : BaseViewModel
    {
        public List<AssetTypeOrdinatedFieldInfo> Items { get; set; } = new List<AssetTypeOrdinatedFieldInfo>();

        public AssetTypeOrdinatedFieldsPageViewModel(INavigationService navigationService, Models.ViewModelOptions.BaseViewModelOptions options) : base(navigationService, options)
        {
        }


        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if(parameters.TryGetValue("Items", out List<AssetTypeOrdinatedFieldInfo> items))
            {  
                Items = items;
                // Items is a plain auto-property, so the binding must be told explicitly that the
                // list was replaced.
                RaisePropertyChanged(nameof(Items));
            }

            if (parameters.TryGetValue("ItemKind", out string itemKind))
            {
                // The comparison is exact and case-sensitive. Any other kind, including an empty
                // string, gets the custom fields title, and without an ItemKind parameter the
                // title is left unchanged.
                if(itemKind == "BasicFields")
                {
                    Title = TextResources.BasicFields;
                }
                else
                {
                    Title = TextResources.CustomFields;
                }
            }

            base.OnNavigatedTo(parameters);         
        }
    }
}
