/*
 * Chooses how each item in a Xamarin.Forms list is drawn by matching the runtime type of the bound
 * data object to a template. Each selector creates its sixteen templates once, when it is built,
 * and returns the same instance for every item of that kind. Objects of any type not listed get a
 * dashboard fallback template.
 */
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Templates
{
    public class ItemDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Templates are built in field initializers, so each selector instance has its own set and
        /// never allocates again during selection.
        /// </summary>
        private readonly DataTemplate assetCollection = new AssetCollectionItemTemplate();
        private readonly DataTemplate asset = new AssetItemTemplate();
        private readonly DataTemplate assetType = new AssetTypeItemTemplate();
        private readonly DataTemplate company = new CompanyItemTemplate();
        private readonly DataTemplate contact = new ContactItemTemplate();
        private readonly DataTemplate contract = new ContractItemTemplate();
        private readonly DataTemplate costCenter = new CostCenterItemTemplate();
        private readonly DataTemplate department = new DepartmentItemTemplate();
        private readonly DataTemplate location = new LocationItemTemplate();
        private readonly DataTemplate assetDocumentLink = new AssetDocumentLinkItemTemplate();
        private readonly DataTemplate assetLink = new AssetLinkItemTemplate();
        private readonly DataTemplate ticketInfo = new TicketInfoTemplate();
        private readonly DataTemplate ticketAttachment = new TicketAttachmentItemTemplate();
        private readonly DataTemplate ticketCost = new TicketCostItemTemplate();
        private readonly DataTemplate hdtextModule = new HdTextModuleItemTemplate();
        private readonly DataTemplate fallback = new DashboardFallbackItemTemplate();

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Type patterns are tested top to bottom and the first match wins. If one listed type
            // derives from another listed type, the earlier case takes it, so moving cases can
            // change which template an item gets.
            switch (item)
            {
                case AssetCollectionInfo _:
                    return assetCollection;
                case AssetInfo _:
                    return asset;
                case AssetTypeInfo _:
                    return assetType;
                case CompanyInfo _:
                    return company;
                case ContactInfo _:
                    return contact;
                case ContractInfo _:
                    return contract;
                case CostCenterInfo _:
                    return costCenter;
                case DepartmentInfo _:
                    return department;
                case LocationInfo _:
                    return location;
                case AssetDocumentLinkInfo _:
                    return assetDocumentLink;
                case AssetLink _:
                    return assetLink;
                case TicketInfo _:
                    return ticketInfo;
                // Text modules map to the hdtextModule field even though the field and case orders
                // differ.
                case TicketTextModuleInfo _:
                    return hdtextModule;
                case TicketAttachmentInfo _:
                    return ticketAttachment;
                case TicketCost _:
                    return ticketCost;
                // A null item matches no type pattern and lands here, as does any unlisted type.
                default:
                    return fallback;
            }
        }
    }
}
