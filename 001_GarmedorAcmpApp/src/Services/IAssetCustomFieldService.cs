/*
 * Contract for asset custom fields. It holds the field definitions, builds editable nodes from
 * stored values for an asset type, and composes values back from edited nodes.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Services
{
    public interface IAssetCustomFieldService
    {
        bool Loaded { get; }

        IEnumerable<CustomField> CustomFields { get; set; }
        IEnumerable<CustomFieldValue> ComposeValues(IEnumerable<CustomFieldNode> nodes);
        IEnumerable<CustomFieldParsingResult> CreateNodes(IEnumerable<CustomFieldValue> values, AssetType assetType, bool optionalInput, bool edit = false, ICommand scanCommand = null);
    }
}
