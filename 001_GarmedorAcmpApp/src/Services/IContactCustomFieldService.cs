/*
 * Contract for contact custom fields. Like the asset variant, it builds parsing results from
 * values, but it uses master data settings. Edit defaults to false and the scan command to null.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Services.MasterData;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Services
{
    public interface IContactCustomFieldService
    {
        bool Loaded { get; }

        IEnumerable<CustomField> CustomFields { get; set; }
        IEnumerable<CustomFieldValue> ComposeValues(IEnumerable<CustomFieldNode> nodes);
        IEnumerable<CustomFieldParsingResult> CreateNodes(IEnumerable<CustomFieldValue> values, MasterDataSettings masterDataSettings, bool optionalInput, bool edit = false, ICommand scanCommand = null);
    }
}
