using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Text of the link to the members of a master-data item, with their number.
    /// </summary>
    public class MasterDataToMembersLinkConverter : MasterDataToContactPersonsLinkConverter
    {
        protected override string Caption => TextResources.Members;

        protected override int? Count(IMasterDataWithContactLink item) => item.Members?.Count;
    }
}
