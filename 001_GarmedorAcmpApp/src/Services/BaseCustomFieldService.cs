/*
 * Loads the server's custom field definitions, turns each definition into an editable input node,
 * and turns edited nodes back into field values. The constructor hands Load and two setters for
 * CustomFields to the login caching service, so the list is filled through that service rather
 * than by callers. CreateNodesFromCustomFields builds one node per requested field through
 * CreateNodeFromCustomField, parses the stored value into it, and yields either the node or a
 * parse error. ComposeValues later reads the modified nodes back into CustomFieldValue objects,
 * and derived services decide which fields and values to request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.LoginCache;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Services
{
    /// <summary>
    /// Base for derived custom field services. Its only mutable state is CustomFields, which stays
    /// null until one of the callbacks registered in the constructor assigns it.
    /// </summary>
    public class BaseCustomFieldService
    {
        private readonly IAcmpService acmpService;
        private readonly IAcmpSettingsProvider acmpSettingsProvider;
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;
        private readonly ILogger logger;
        private readonly IUserDialogs userDialogs;
        private readonly IInterfaceSettings interfaceSettings;
        private readonly IHyperlinkService hyperlinkService;

        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <summary>
        /// True once any list has been assigned, so an empty list already counts as loaded.
        /// </summary>
        public bool Loaded => CustomFields != null;

        /// <summary>
        /// The base version accepts every field id; because it is virtual, a derived service can
        /// override it to skip fields.
        /// </summary>
        public virtual bool ShouldCreateNodeFromCustomField(Guid guid)
        {
            return true;
        }

        public BaseCustomFieldService(
            IAcmpService acmpService,
            IAcmpSettingsProvider acmpSettingsProvider,
            IFactory<IBasePropertyValidator> propertyValidatorFactory,
            ILogger logger,
            IUserDialogs userDialogs,
            IInterfaceSettings interfaceSettings,
            IHyperlinkService hyperlinkService,
            ILoginCachingService loginCachingService,
            IAcmpItemKindsService acmpItemKindsService)
        {
            // Registers under the runtime type name, so each derived service (for example
            // ContactCustomFieldService) gets its own entry. Load is passed as the loader, and
            // both lambdas just store the list they receive into CustomFields. The async lambda
            // awaits an already completed task only to fit its Task-returning signature.
            loginCachingService.Register<List<CustomField>>(GetType().Name, Load, async customFields =>
            {
                CustomFields = customFields;
                await Task.CompletedTask.ConfigureAwait(false);
            }, customFields => CustomFields = customFields, LoginType.Password | LoginType.Token, acmpItemKindsService.GetIdentifier("CustomField"), uint.MaxValue);

            this.hyperlinkService = hyperlinkService;
            this.interfaceSettings = interfaceSettings;
            this.userDialogs = userDialogs;
            this.logger = logger;
            this.propertyValidatorFactory = propertyValidatorFactory;
            this.acmpService = acmpService;
            this.acmpSettingsProvider = acmpSettingsProvider;
        }

        /// <summary>
        /// Sends one list request and returns the error code together with the converted list, or
        /// with null when the code is an error, so callers must check the code before using the
        /// list.
        /// </summary>
        protected async Task<(ErrorCode, List<CustomField>)> Load(CancellationToken cancellationToken = default)
        {
            logger.LogInformation($"Getting CustomFields from server");

            var appPublicApiResponse = await acmpService.PublishAsync<TGetCustomFieldListResponse_V1>(new TGetCustomFieldListRequest_V1(), cancellationToken).ConfigureAwait(false);

            // An invalid response uses the app-side error code; otherwise the server's numeric
            // code inside the response is cast to ErrorCode.
            var resultingErrororCode = !appPublicApiResponse.IsValidResponse ? appPublicApiResponse.AppErrorCode : (ErrorCode)appPublicApiResponse.Response.AcmpErrorCode;

            if (resultingErrororCode.IsError)
            {
                logger.LogError($"Loading CustomFields failed. ResultCode: {(int)resultingErrororCode}");
                return (resultingErrororCode, null);
            }

            // Each wire entry is converted by CustomField's explicit cast and materialized with
            // ToList.
            return (
                resultingErrororCode,
                appPublicApiResponse.Response.CustomFields.Select(x => (CustomField) x)
                    .ToList());
        }

        /// <summary>
        /// Maps the field's InputMethod to a matching node view model and gives each node its own
        /// validator from the factory. Only text, memo, IPv4, IPv6 and hyperlink nodes receive
        /// scanCommand; optionalInput goes to every node. An input method without a case throws
        /// NotImplementedException.
        /// </summary>
        protected NodeViewModel CreateNodeFromCustomField(
            CustomField customField,
            ICommand scanCommand,
            bool optionalInput)
        {
            NodeViewModel node;

            switch (customField.InputMethod)
            {
                case InputMethod.Text:
                    node = new StringNodeViewModel(customField.MaxLength, propertyValidatorFactory.Create(), optionalInput,
                        scanCommand);
                    break;
                case InputMethod.Memo:
                    node = new MemoNodeViewModel(userDialogs, customField.MaxLength, propertyValidatorFactory.Create(),
                        optionalInput, scanCommand);
                    break;
                case InputMethod.ComboBoxEditable:
                {
                    // With no selectable values, the editable combo box becomes a fixed choice
                    // list holding a single empty string.
                    if (string.IsNullOrEmpty(customField.SelectableValues))
                    {
                        node = new EnumNodeViewModel(new[] {string.Empty}, propertyValidatorFactory.Create(),
                            optionalInput);
                    }
                    else
                    {
                        // Values are split on commas with empty entries dropped and no trimming,
                        // so "a,,b, c" yields "a", "b" and " c".
                        node = new EditableEnumNodeViewModel(userDialogs, customField.MaxLength,
                            customField.SelectableValues.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries),
                            propertyValidatorFactory.Create(), optionalInput);
                    }
                }
                    break;
                case InputMethod.CheckBox:
                    node = new BoolNodeViewModel(propertyValidatorFactory.Create(), optionalInput);
                    break;
                case InputMethod.Currency:
                    // With HasRange, the field's bounds are cast to decimal; otherwise the full
                    // decimal range is used, which leaves the value effectively unbounded.
                    node = customField.HasRange
                        ? new CurrencyNodeViewModel(acmpSettingsProvider.CurrencyCode, propertyValidatorFactory.Create(),
                            optionalInput, (decimal)customField.RangeMin, (decimal)customField.RangeMax)
                        : new CurrencyNodeViewModel(acmpSettingsProvider.CurrencyCode, propertyValidatorFactory.Create(),
                            optionalInput, decimal.MinValue, decimal.MaxValue);
                    break;
                case InputMethod.IpV4:
                    node = new IpAddressV4NodeViewModel(propertyValidatorFactory.Create(), optionalInput, scanCommand);
                    break;
                case InputMethod.Integer:
                    // Same pattern as currency, with the bounds cast to long and the full long
                    // range as the default.
                    node = customField.HasRange
                        ? new IntegerNodeViewModel(propertyValidatorFactory.Create(), optionalInput, (long)customField.RangeMin,
                            (long)customField.RangeMax)
                        : new IntegerNodeViewModel(propertyValidatorFactory.Create(), optionalInput, long.MinValue,
                            long.MaxValue);
                    break;
                case InputMethod.Memory:
                    node = new MemoryNodeViewModel(propertyValidatorFactory.Create(), optionalInput);

                    break;
                case InputMethod.Date:
                {
                    node = new DateNodeViewModel(propertyValidatorFactory.Create(), optionalInput);
                }
                    break;
                case InputMethod.ComboBoxFixed:
                {
                    // Uses the same empty-values fallback and comma splitting as the editable
                    // combo box, but both branches produce a fixed EnumNodeViewModel.
                    if (string.IsNullOrEmpty(customField.SelectableValues))
                    {
                        node = new EnumNodeViewModel(new[] {string.Empty}, propertyValidatorFactory.Create(),
                            optionalInput);
                    }
                    else
                    {
                        node = new EnumNodeViewModel(
                            customField.SelectableValues.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries),
                            propertyValidatorFactory.Create(), optionalInput);
                    }
                }
                    break;
                case InputMethod.Time:
                   node = new TimeNodeViewModel(propertyValidatorFactory.Create(), optionalInput);
                    break;
                case InputMethod.Float:
                    node = customField.HasRange
                        ? new FloatingPointNodeViewModel(customField.DecimalPlaces, propertyValidatorFactory.Create(), optionalInput,
                            customField.RangeMin, customField.RangeMax)
                        : new FloatingPointNodeViewModel(customField.DecimalPlaces, propertyValidatorFactory.Create(), optionalInput,
                            double.MinValue, double.MaxValue);
                    break;
                case InputMethod.DateTime:
                    node = new DateTimeNodeViewModel(propertyValidatorFactory.Create(), optionalInput);

                    break;
                case InputMethod.IpV6:
                    node = new IpAddressV6NodeViewModel(propertyValidatorFactory.Create(), optionalInput, scanCommand);
                    break;
                case InputMethod.HyperLink:
                    node = new HyperlinkNodeViewModel(propertyValidatorFactory.Create(), hyperlinkService, optionalInput,
                        scanCommand);
                    break;
                default:
                    throw new NotImplementedException($"Input Method '{customField.InputMethod}' not implemented");
            }

            return node;
        }

        /// <summary>
        /// Collects values only from nodes whose Node reports IsModified and that implement
        /// IParsable, so the result describes changes only.
        /// </summary>
        public IEnumerable<CustomFieldValue> ComposeValues(IEnumerable<CustomFieldNode> nodes)
        {
            using (logger.TrackMethod())
            {
                List<CustomFieldValue> fieldValues = new List<CustomFieldValue>();

                foreach (var node in nodes.Where(x => x.Node.IsModified))
                {
                    if (node.Node is IParsable nodeViewModel)
                    {
                        // && binds tighter than ||, so a non-optional node is always written and
                        // an optional one only when its input is enabled. A disabled optional
                        // field is left out even if it was modified.
                        if (nodeViewModel.OptionalInput && nodeViewModel.EnableInput || !nodeViewModel.OptionalInput)
                        {
                            fieldValues.Add(new CustomFieldValue
                                {FieldId = node.Id, Value = nodeViewModel.Compose()});
                        }
                    }
                }

                return fieldValues;
            }
        }

        /// <summary>
        /// Iterator method: nothing runs until the result is enumerated, and each enumeration
        /// creates fresh nodes. It yields one result per entry, in the order of neededCustomFields.
        /// </summary>
        public IEnumerable<CustomFieldParsingResult> CreateNodesFromCustomFields(
            List<(CustomFieldValue Value, CustomField Field, bool Required)> neededCustomFields, bool optionalInput,
            bool edit = false, ICommand scanCommand = null)
        {
            foreach (var fieldValue in neededCustomFields)
            {
                // An unknown InputMethod throws here, possibly after earlier results have already
                // reached the caller.
                var node = CreateNodeFromCustomField(fieldValue.Field, scanCommand, optionalInput);

                // A node that is not IParsable, or whose TryParseAcmpData rejects the stored
                // string, becomes an error result instead of a node.
                if (node is IParsable parsableNode && parsableNode.TryParseAcmpData(fieldValue.Value.Value))
                {
                    // Only English and German set a caption; any other language leaves Name as the
                    // node constructor set it.
                    switch (interfaceSettings.AppLanguage)
                    {
                        case Languages.English:
                            node.Name = fieldValue.Field.Caption_en;
                            break;
                        case Languages.Deutsch:
                            node.Name = fieldValue.Field.Caption_de;
                            break;
                    }

                    // Edit mode is switched on only after a successful parse, so the parsed value
                    // is already in place.
                    if (edit)
                    {
                        node.ToggleEdit();
                    }

                    // A node is marked required only when the entry asks for it and the node
                    // implements INodeRequired; otherwise the flag has no effect.
                    if (node is INodeRequired requireableNode && fieldValue.Required)
                    {
                        requireableNode.Require();
                    }

                    yield return new CustomFieldParsingResult
                    {
                        ParsedNodes = new CustomFieldNode
                        {
                            Id = fieldValue.Value.FieldId,
                            Node = node
                        }
                    };
                }
                else
                {
                    // The error keeps the field's Path and the raw value that failed to parse, so
                    // callers can report which field was rejected.
                    yield return new CustomFieldParsingResult
                    {
                        Error = (path: fieldValue.Field.Path, value: fieldValue.Value.Value)
                    };
                }
            }
        }
    }
}
