/*
 * Builds display nodes for a ticket's custom field values. It keeps only single-value fields that
 * the helpdesk settings select and flags the ones listed as mandatory. This class only does the
 * matching. Node creation is left to the inherited CreateNodesFromCustomFields, which receives the
 * filtered list together with the optional-input, edit and scan options.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Garmedor.Acmp.App.Services
{
    public class TicketCustomFieldService : BaseCustomFieldService, ITicketCustomFieldService
    {
        private readonly ILogger logger;

        public TicketCustomFieldService(
            IAcmpService acmpService,
            IAcmpSettingsProvider acmpSettingsProvider,
            IFactory<IBasePropertyValidator> propertyValidatorFactory,
            ILogger logger,
            IUserDialogs userDialogs,
            IInterfaceSettings interfaceSettings,
            IHyperlinkService hyperlinkService,
            ILoginCachingService loginCachingService,
            IAcmpItemKindsService acmpItemKindsService) : base(acmpService, acmpSettingsProvider, propertyValidatorFactory, logger, userDialogs, interfaceSettings, hyperlinkService, loginCachingService, acmpItemKindsService)
        {
            // The same logger is also passed to the base class; this copy serves the null check in
            // CreateNodes.
            this.logger = logger;
        }

        /// <summary>
        /// An iterator, so nothing below runs, including the null check, until the caller
        /// enumerates the result.
        /// </summary>
        public IEnumerable<CustomFieldParsingResult> CreateNodes(IEnumerable<CustomFieldValue> values, IHelpdeskSettings helpdeskSettings, bool optionalInput, bool edit = false, ICommand scanCommand = null)
        {
            var selectedCustomFields = new List<(CustomFieldValue Value, CustomField Field, bool IsMandatory)>();

            // With no field definitions the sequence holds a single empty result rather than none,
            // and no values are matched.
            if (CustomFields == null)
            {
                logger.LogError("CustomFields was null. Return empty node to prevent task exception");
                yield return new CustomFieldParsingResult();
                yield break;
            }

            // Results follow the order of CustomFields, not the order of values, and multi-fields
            // are never included.
            foreach (var calculatedTicketField in CustomFields.Where(x => !x.IsMultiField))
            {
                // walk all custom fields
                foreach (var calculatedValue in values)
                {
                    // found the field value with the correct id
                    if (calculatedValue.FieldId == calculatedTicketField.Id)
                    {
                        // Example: given fields 5 and 7 with values for both, SelectedTicketFields
                        // [5] and MandatoryCustomFields [5], this yields one entry (value 5, field
                        // 5, true).
                        foreach (var customFieldId in helpdeskSettings.SelectedTicketFields)
                        {
                            // found the field in the settings
                            if (customFieldId == calculatedTicketField.Id)
                            {
                                selectedCustomFields.Add((calculatedValue, calculatedTicketField, helpdeskSettings.MandatoryCustomFields.Contains(customFieldId)));
                                break;
                            }
                        }

                        // Stops at the first value with this field id, so duplicate values for one
                        // field are ignored.
                        break;
                    }
                }
            }

            // Passes the base class's nodes through unchanged, one at a time.
            foreach (var node in CreateNodesFromCustomFields(selectedCustomFields, optionalInput, edit, scanCommand))
            {
                yield return node;
            }
        }

    }
}
