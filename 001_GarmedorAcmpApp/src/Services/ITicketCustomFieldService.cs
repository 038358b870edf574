/*
 * Contract for ticket custom fields. It keeps definitions, builds parsing results from values
 * using helpdesk settings, and composes values from nodes. Edit defaults to false and the scan
 * command to null.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Services
{
    public interface ITicketCustomFieldService
    {
        bool Loaded { get; }

        IEnumerable<CustomField> CustomFields { get; set; }
        IEnumerable<CustomFieldValue> ComposeValues(IEnumerable<CustomFieldNode> nodes);
        IEnumerable<CustomFieldParsingResult> CreateNodes(IEnumerable<CustomFieldValue> values, IHelpdeskSettings helpdeskSettings, bool optionalInput, bool edit = false, ICommand scanCommand = null);
    }
}
