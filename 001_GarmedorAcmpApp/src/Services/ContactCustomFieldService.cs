/*
 * Builds input nodes for contact custom fields in the order given by the master data settings. It
 * pairs each configured field definition with its stored value, then hands the list to the base
 * class's CreateNodesFromCustomFields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Services.MasterData;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Services
{
    public class ContactCustomFieldService : BaseCustomFieldService, IContactCustomFieldService
    {
        /// <summary>
        /// Kept separately because the base class's logger is private.
        /// </summary>
        private readonly ILogger logger;

        public ContactCustomFieldService(IAcmpService acmpService,
            IAcmpSettingsProvider acmpSettingsProvider,
            IFactory<IBasePropertyValidator> propertyValidatorFactory,
            ILogger logger,
            IUserDialogs userDialogs,
            IInterfaceSettings interfaceSettings,
            IHyperlinkService hyperlinkService,
            ILoginCachingService loginCachingService,
            IAcmpItemKindsService acmpItemKindsService) : base(acmpService, acmpSettingsProvider, propertyValidatorFactory, logger,
            userDialogs, interfaceSettings, hyperlinkService, loginCachingService, acmpItemKindsService)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Iterator: the checks run only on enumeration. When either CustomFields or the ordered id
        /// list is missing, it logs and yields a single empty CustomFieldParsingResult instead of
        /// throwing.
        /// </summary>
        public IEnumerable<CustomFieldParsingResult> CreateNodes(
            IEnumerable<CustomFieldValue> values, MasterDataSettings masterDataSettings,
            bool optionalInput,
            bool edit = false,
            ICommand scanCommand = null)
        {
            var neededCustomFields =
                new List<(CustomFieldValue Value, CustomField Field, bool Required)>();

            if (CustomFields == null)
            {
                logger.LogError("CustomFields was null. Return empty node to prevent task exception");
                yield return new CustomFieldParsingResult();
                yield break;
            }

            if (masterDataSettings?.ContactCustomFieldIdsOrdered == null)
            {
                logger.LogError(
                    "masterDataSettings.ContactCustomFieldIdsOrdered was null. Return empty node to prevent task exception");
                yield return new CustomFieldParsingResult();
                yield break;
            }

            // Ids are taken in configured order. An id with no matching non-multi definition is
            // skipped, and a repeated id yields a repeated node.
            foreach (var contactFieldId in masterDataSettings.ContactCustomFieldIdsOrdered)
            {
                var customField = CustomFields.FirstOrDefault(f =>
                    !f.IsMultiField && f.Id == contactFieldId);

                if (customField != null)
                {
                    var valueString = string.Empty;
                    // A null values collection, or a field with no stored value, gets an empty
                    // string, so every matched field still gets a node.
                    var customFieldValue = values?.FirstOrDefault(f =>
                        f.FieldId == customField.Id);

                    if (customFieldValue != null)
                    {
                        valueString = customFieldValue.Value;
                    }

                    // Contact fields are never marked required here.
                    neededCustomFields.Add((new CustomFieldValue
                    {
                        FieldId = customField.Id,
                        Value = valueString
                    }, customField, false));
                }
            }

            // Base results are passed through one at a time, so the whole chain stays lazy.
            foreach (var parseResult in CreateNodesFromCustomFields(neededCustomFields, optionalInput, edit, scanCommand))
            {
                yield return parseResult;
            }
        }
    }
}
