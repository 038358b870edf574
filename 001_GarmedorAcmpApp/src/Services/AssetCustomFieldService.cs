/*
 * Builds form nodes for an asset's custom field values. CreateNodes pairs each non-multi custom
 * field definition with the first value carrying the same field id. It takes the mandatory flag
 * from the asset type's matching field setting. The collected triples go to the base class's
 * CreateNodesFromCustomFields, whose nodes are streamed out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Acr.UserDialogs;

namespace Garmedor.Acmp.App.Services {
    public class AssetCustomFieldService : BaseCustomFieldService, IAssetCustomFieldService {
        private readonly ILogger logger;

        public AssetCustomFieldService(IAcmpService acmpService,
            IAcmpSettingsProvider acmpSettingsProvider,
            IFactory<IBasePropertyValidator> propertyValidatorFactory,
            ILogger logger,
            IUserDialogs userDialogs,
            IInterfaceSettings interfaceSettings,
            IHyperlinkService hyperlinkService,
            ILoginCachingService loginCachingService,
            IAcmpItemKindsService acmpItemKindsService)
            : base(acmpService,
                  acmpSettingsProvider,
                  propertyValidatorFactory,
                  logger,
                  userDialogs,
                  interfaceSettings,
                  hyperlinkService,
                  loginCachingService,
                  acmpItemKindsService) {
            this.logger = logger;
        }

        /// <summary>
        /// An iterator, so nothing runs until the result is enumerated. A definition with no
        /// matching value, or with no matching setting on the asset type, produces no node. Output
        /// follows the order of CustomFields, not of values.
        /// </summary>
        public IEnumerable<CustomFieldParsingResult> CreateNodes(IEnumerable<CustomFieldValue> values, AssetType assetType, bool optionalInput, bool edit = false, ICommand scanCommand = null) {
            var specifiedCustomFields = new List<(CustomFieldValue value, CustomField customField, bool isMandatoy)>();

            // With no definitions loaded, a single empty result is yielded instead of throwing
            // inside the consuming task.
            if(CustomFields == null) {
                logger.LogError("CustomFields was null. Return empty node to prevent task exception");

                yield return new CustomFieldParsingResult();

                yield break;
            }

            foreach(var customFieldDefinition in CustomFields.Where(x => !x.IsMultiField)) {
                foreach(var value in values) {
                    if(value.FieldId != customFieldDefinition.Id) {
                        continue;
                    }

                    // The first setting with this field id wins, and its IsMandatory flag is
                    // recorded.
                    foreach(var fieldSetting in assetType.CustomFields) {
                        if(fieldSetting.FieldId == customFieldDefinition.Id) {
                            specifiedCustomFields.Add((value, customFieldDefinition, fieldSetting.IsMandatory));

                            break;
                        }
                    }

                    // The scan of values stops at the first one matching the field id, even if no
                    // setting matched, so further values for the same field are ignored.
                    break;
                }
            }

            foreach(var node in CreateNodesFromCustomFields(specifiedCustomFields, optionalInput, edit, scanCommand)) {
                yield return node;
            }
        }
    }
}
