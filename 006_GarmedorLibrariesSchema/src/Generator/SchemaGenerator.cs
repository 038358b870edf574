/*
 * Builds a Schema tree from .NET types by reflection. A type or member goes to TryGetSchemaType,
 * which asks each configured type provider in turn and then the object provider, passing a context
 * that also carries this generator. The SchemaType that comes back is then decorated from
 * attributes on the member, depending on which capability interfaces it implements, and is given a
 * localized display name and description. Localized texts come from a resource class found through
 * the member's attributes. They are keyed by the two-letter language codes of the configured
 * languages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Garmedor.Libraries.Schema.Generator.Attributes;
using Garmedor.Libraries.Schema.Generator.Attributes.Action;
using Garmedor.Libraries.Schema.Generator.Attributes.Interfaces;
using Garmedor.Libraries.Schema.Generator.TypeProviders.Interfaces;
using Garmedor.Libraries.Schema.Types;
using Garmedor.Libraries.Schema.Types.Interfaces;
using Garmedor.Libraries.Schema.Types.Models;
using Garmedor.Utility.Extensions.Enumerable;
using Garmedor.Utility.Extensions.Object;

namespace Garmedor.Libraries.Schema.Generator
{
    public partial class SchemaGenerator
    {
        /// <summary>
        /// Settings used by every call on this instance: the type providers, which are enumerated
        /// in order, the object provider, and the languages used for all localized texts.
        /// </summary>
        private readonly SchemaGeneratorSettings configSchemaGeneratorSettings;

        public static Schema Generate(Assembly assembly, string typeName, SchemaGeneratorSettings configSchemaGeneratorSettings = null)
        {
            return Generate(assembly.GetType(typeName), configSchemaGeneratorSettings);
        }

        public static Schema Generate<T>(SchemaGeneratorSettings configSchemaGeneratorSettings = null)
        {
            return Generate(typeof(T), configSchemaGeneratorSettings);
        }

        /// <summary>
        /// Creates a fresh generator for each call, so no generator state carries over between
        /// calls; a null settings argument gets default settings.
        /// </summary>
        public static Schema Generate(Type type, SchemaGeneratorSettings configSchemaGeneratorSettings = null)
        {
            SchemaGenerator schemaGenerator = new SchemaGenerator(configSchemaGeneratorSettings);
            return schemaGenerator.GenerateSchema(type);
        }

        public SchemaGenerator(SchemaGeneratorSettings configSchemaGeneratorSettings = null)
        {
            this.configSchemaGeneratorSettings = configSchemaGeneratorSettings ?? new SchemaGeneratorSettings();
        }

        /// <summary>
        /// The root type must be handled by a provider, or InvalidOperationException is thrown. The
        /// Schema constructor also throws SchemaException unless the result is a SchemaObject, so
        /// the root must map to an object type. The root property is named after the type's short
        /// Name.
        /// </summary>
        public Schema GenerateSchema(Type type)
        {
            if (TryGetSchemaType(type, out SchemaType schemaType))
                return new Schema(
                    new SchemaProperty
                    {
                        Name = type.Name,
                        Type = schemaType
                    });

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Yields one SchemaAction per SchemaActionAttribute on the type. The sequence is lazy, so
        /// attributes are read and resources are resolved only when it is enumerated.
        /// </summary>
        public IEnumerable<SchemaAction> GetActions(Type type)
        {
            return type.GetCustomAttributes<SchemaActionAttribute>().Select(GetAction);
        }

        /// <summary>
        /// Every text is looked up on the attribute's action Type, not on the decorated class.
        /// DisplayName, Description and ButtonText fall back to the action type's Name in each
        /// language. LoadingScreenText uses GetResources, so it stays null when no resource manager
        /// is found, and the default JSON settings then leave it out.
        /// </summary>
        private SchemaAction GetAction(SchemaActionAttribute actionAttribute)
        {
            SchemaAction action = new SchemaAction()
            {
                PreviousElementName = actionAttribute.PreviousElementName,
                DisplayName = GetResourcesSafe<SchemaDisplayNameAttribute>(actionAttribute.Type),
                Description = GetResourcesSafe<SchemaDescriptionAttribute>(actionAttribute.Type),
                ButtonText = GetResourcesSafe<SchemaActionButtonTextAttribute>(actionAttribute.Type),
                LoadingScreenText = GetResources<SchemaActionLoadingScreenTextAttribute>(actionAttribute.Type),
                AssemblyFileName = Path.GetFileName(actionAttribute.Type.Assembly.Location),
                ActionClassName = actionAttribute.Type.FullName
            };

            // Required is only ever switched on here; without the attribute it stays false.
            if (TryGetAttribute<SchemaRequiredAttribute>(actionAttribute.Type, out _)) action.Required = true;

            if (TryGetAttribute<SchemaActionIconAttribute>(actionAttribute.Type, out SchemaActionIconAttribute icon)) action.Icon = icon.Value;
            return action;
        }

        /// <summary>
        /// Passes each public property of the type to TryGetProperty through TrySelect.
        /// </summary>
        public IEnumerable<SchemaProperty> GetProperties(Type type)
        {
            return type.GetProperties().TrySelect<PropertyInfo, SchemaProperty>(TryGetProperty);
        }

        /// <summary>
        /// Succeeds only when TryGetSchemaType maps the property; on failure schemaProperty is
        /// null.
        /// </summary>
        public bool TryGetProperty(PropertyInfo propertyInfo, out SchemaProperty schemaProperty)
        {
            schemaProperty = null;
            if (TryGetSchemaType(propertyInfo, out SchemaType schemaType))
            {
                schemaProperty = new SchemaProperty
                {
                    Name = propertyInfo.Name,
                    Type = schemaType
                };
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries the Is extension on the member first. A PropertyInfo that fails it yields its
        /// PropertyType, and any other kind of member returns false.
        /// </summary>
        public bool TryGetType(MemberInfo memberInfo, out Type type)
        {
            if (memberInfo.Is(out type)) return true;

            if (memberInfo is PropertyInfo propertyInfo)
            {
                type = propertyInfo.PropertyType;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The first provider that accepts the context wins and later providers are not consulted,
        /// so the order of SchemaTypeProviders sets precedence.
        /// </summary>
        private bool TryGetSchemaTypeFromProviders(SchemaTypeProviderContext context, out SchemaType schemaType)
        {
            schemaType = null;
            foreach (ISchemaTypeProvider typeProvider in configSchemaGeneratorSettings.SchemaTypeProviders)
                if (typeProvider.TryGetType(context, out schemaType))
                    return true;
            return false;
        }

        /// <summary>
        /// Configured providers run before SchemaObjectProvider, so a provider can claim a type
        /// that would otherwise be treated as an object. After a match, the steps below fill only
        /// the features that the returned type supports through its interfaces. Types that
        /// implement none of them, such as SchemaBoolean, get only DisplayName and Description.
        /// </summary>
        public bool TryGetSchemaType(MemberInfo memberInfo, out SchemaType schemaType)
        {
            SchemaTypeProviderContext context = new SchemaTypeProviderContext(memberInfo, this);
            if (TryGetSchemaTypeFromProviders(context, out schemaType) ||
                configSchemaGeneratorSettings.SchemaObjectProvider.TryGetType(context, out schemaType))
            {
                // Unit uses GetResources, so it is null when no SchemaUnitAttribute or resource
                // manager is found, and it is then omitted from the JSON.
                if (schemaType is ITypeWithUnit schemaTypeWithUnit) schemaTypeWithUnit.Unit = GetResources<SchemaUnitAttribute>(memberInfo);

                if (schemaType is ITypeWithPattern schemaTypeWithPattern)
                    if (TryGetAttribute<SchemaPatternAttribute>(memberInfo, out SchemaPatternAttribute schemaPatternAttribute))
                        schemaTypeWithPattern.Pattern = schemaPatternAttribute.Pattern;


                // The warning tooltip reuses the SchemaWarningAttribute's resource key and falls
                // back to the member name in each language.
                if (schemaType is ITypeWithWarning schemaTypeWithWarning)
                    if (TryGetAttribute<SchemaWarningAttribute>(memberInfo, out SchemaWarningAttribute warning))
                        schemaTypeWithWarning.WarningOptions = new WarningOptions
                        {
                            Pattern = warning.Pattern,
                            ContainsNot = warning.ContainsNot,
                            Min = warning.Min,
                            Max = warning.Max,
                            Tooltip = GetResourcesSafe<SchemaWarningAttribute>(memberInfo)
                        };

                if (schemaType is ITypeWithComparison schemaTypeWithComparison)
                    if (TryGetAttribute<SchemaComparisonAttribute>(memberInfo, out SchemaComparisonAttribute comparison))
                    {
                        schemaTypeWithComparison.CompareWith = comparison.CompareWith;
                        schemaTypeWithComparison.CompareOperator = comparison.CompareOperator;
                    }

                if (schemaType is ITypeWithEnumDependency schemaTypeWithEnumDependency)
                    if (TryGetAttribute<SchemaEnumDependencyAttribute>(memberInfo, out SchemaEnumDependencyAttribute enumDependency))
                    {
                        schemaTypeWithEnumDependency.EnumDependency = enumDependency.EnumDependency;
                        schemaTypeWithEnumDependency.EnumDependencyValue = enumDependency.EnumDependencyValue;
                    }

                // Required is overwritten from the presence of the attribute. A SchemaPassword
                // built here therefore loses its default of true unless the member carries
                // SchemaRequiredAttribute.
                if (schemaType is ITypeWithRequired schemaTypeWithRequired)
                    schemaTypeWithRequired.Required = TryGetAttribute<SchemaRequiredAttribute>(memberInfo, out _);

                // ValidationMessage is always cleared, which discards anything a provider set.
                if (schemaType is ITypeWithValidationMessage schemaTypeWithValidationMessage) schemaTypeWithValidationMessage.ValidationMessage = null;
                
                // Description and DisplayName are set last and for every matched type, overwriting
                // any provider values. Without resources, each language maps to the member's Name.
                schemaType.Description = GetResourcesSafe<SchemaDescriptionAttribute>(memberInfo);
                schemaType.DisplayName = GetResourcesSafe<SchemaDisplayNameAttribute>(memberInfo);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the member's T attribute, resolves its localization source type, then reads that
        /// type's static ResourceManager property, whether public or not, as resource designer
        /// classes expose it. If any step fails, the method returns false with both outs reset,
        /// even when the attribute itself was found.
        /// </summary>
        private bool TryGetResourceManager<T>(MemberInfo memberInfo,
            out T resourceAttribute,
            out ResourceManager resourceManager)
            where T : Attribute, IResourceAttribute
        {
            if (TryGetAttribute(memberInfo, out resourceAttribute) && TryGetLocalizationSource(memberInfo, resourceAttribute, out Type localizationSource))
                if ((localizationSource
                        .GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(null))
                        .Is(out resourceManager))
                    return true;

            resourceAttribute = default;
            resourceManager = null;
            return false;
        }

        /// <summary>
        /// Returns one entry per configured language, keyed by two-letter code, holding the
        /// resource string for the attribute's Key in that culture. A missing key gives null for
        /// that language. Returns null when there is no attribute or no resource manager. Two
        /// languages that share a two-letter code, such as en-US and en-GB, make ToDictionary throw
        /// ArgumentException.
        /// </summary>
        public IDictionary<string, string> GetResources<T>(MemberInfo memberInfo) where T : Attribute, IResourceAttribute
        {
            if (TryGetResourceManager(memberInfo, out T resourceAttribute, out ResourceManager resourceManager))
                return configSchemaGeneratorSettings.Languages.ToDictionary(
                    x => x.TwoLetterISOLanguageName,
                    x => resourceManager.GetString(resourceAttribute.Key, x));

            return null;
        }

        /// <summary>
        /// Like GetResources, but never returns null: a missing string or a missing resource
        /// manager falls back to memberInfo.Name. For example, with languages en and de and no
        /// attribute on a property Port, the result is {en: Port, de: Port}.
        /// </summary>
        public IDictionary<string, string> GetResourcesSafe<T>(MemberInfo memberInfo) where T : Attribute, IResourceAttribute
        {
            if (TryGetResourceManager(memberInfo, out T resourceAttribute, out ResourceManager resourceManager))
                return configSchemaGeneratorSettings.Languages.ToDictionary(
                    x => x.TwoLetterISOLanguageName,
                    x => resourceManager.GetString(resourceAttribute.Key, x) ?? memberInfo.Name);

            return configSchemaGeneratorSettings.Languages.ToDictionary(
                x => x.TwoLetterISOLanguageName,
                x => memberInfo.Name);
        }

        /// <summary>
        /// Sources are tried in this order: the resource attribute's own LocalizationSource, then a
        /// SchemaLocalizationSourceAttribute on the member, then one on its declaring type. Only
        /// one level of declaring type is checked.
        /// </summary>
        private bool TryGetLocalizationSource(MemberInfo memberInfo, IResourceAttribute resourceAttribute, out Type localizationSource)
        {
            localizationSource = null;
            if (resourceAttribute.LocalizationSource != null)
            {
                localizationSource = resourceAttribute.LocalizationSource;
                return true;
            }

            if (TryGetAttribute<SchemaLocalizationSourceAttribute>(memberInfo, out SchemaLocalizationSourceAttribute sourceAttribute))
            {
                localizationSource = sourceAttribute.LocalizationSource;
                return true;
            }

            // A Type passed as memberInfo has a null DeclaringType unless it is nested, so the
            // lookup ends here for top-level types.
            if (memberInfo.DeclaringType != null && TryGetAttribute(memberInfo.DeclaringType, out sourceAttribute))
            {
                localizationSource = sourceAttribute.LocalizationSource;
                return true;
            }

            return false;
        }
    }
}
