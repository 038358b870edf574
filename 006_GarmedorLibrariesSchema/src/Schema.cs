/*
 * Wraps a schema whose root is a SchemaProperty with a SchemaObject type, and converts it to and
 * from JSON with Newtonsoft.Json. The shared static settings give each polymorphic SchemaType a
 * short $type name through KnownTypesBinder and write camelCase property names, so Parse and
 * Serialize read and write the same shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Libraries.Schema.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Garmedor.Libraries.Schema
{
    public class Schema
    {
        /// <summary>
        /// Built once in the static constructor and used by both Parse and Serialize.
        /// </summary>
        public static JsonSerializerSettings DefaultJsonSettings { get; }

        static Schema()
        {
            // Auto writes $type only where the runtime type differs from the declared one. For
            // SchemaType-typed members such as SchemaProperty.Type and SchemaList.ElementType that
            // is every time, since SchemaType is abstract. Null members are dropped, but zeros and
            // false are kept.
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Include,

                SerializationBinder = new KnownTypesBinder
                {
                    KnownTypes = new Dictionary<string, Type>
                    {
                        { "list", typeof(SchemaList)},
                        { "object", typeof(SchemaObject)},

                        { "enum", typeof(SchemaEnum)},

                        { "string", typeof(SchemaString)},
                        { "syntax", typeof(SchemaSyntax)},
                        { "path", typeof(SchemaPath)},
                        { "file", typeof(SchemaFile)},
                        { "password", typeof(SchemaPassword)},
                        
                        { "boolean", typeof(SchemaBoolean)},

                        { "flags", typeof(SchemaFlags)},
                        
                        { "realNumber", typeof(SchemaRealNumber)},
                        { "integer", typeof(SchemaInteger)},

                        { "date", typeof(SchemaDateTime)},
                        { "timeSpan", typeof(SchemaTimeSpan)},

                        { "routingKey", typeof(SchemaRoutingKey)},
                        { "virtualRouter", typeof(SchemaVirtualRouter)},
                        { "routing", typeof(SchemaRouting)}
                    }
                }
            };


            // Property names become camelCase, but dictionary keys such as language codes and enum
            // value names are written unchanged.
            jsonSerializerSettings.ContractResolver = new CamelCasePropertyNamesContractResolver()
            {
                NamingStrategy = new CamelCaseNamingStrategy
                {
                    ProcessDictionaryKeys = false
                }
            };

            DefaultJsonSettings = jsonSerializerSettings;
        }

        /// <summary>
        /// Maps $type names to types through one table in both directions and ignores assembly
        /// names.
        /// </summary>
        public class KnownTypesBinder : ISerializationBinder
        {
            public IDictionary<string, Type> KnownTypes { get; set; }

            public Type BindToType(string assemblyName, string typeName)
            {
                // An unknown name throws KeyNotFoundException from the dictionary indexer.
                return KnownTypes[typeName];
            }

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = null;
                // Reverse lookup by value: it yields null for an unlisted type and throws if two
                // names map to the same type. With assemblyName null, only the short name is
                // written, for example "$type": "string" for a SchemaString.
                typeName = KnownTypes.SingleOrDefault(x => x.Value == serializedType).Key;
            }
        }

        /// <summary>
        /// Rejects a null root and any root whose type is not a SchemaObject, and caches the cast
        /// as RootObject.
        /// </summary>
        public Schema(SchemaProperty root)
        {
            this.Root = root ?? throw new ArgumentNullException(nameof(root));

            if (!(Root.Type is SchemaObject schemaObject)) throw new SchemaException("RootObject not found");
            RootObject = schemaObject;
        }

        public SchemaProperty Root { get; }
        public SchemaObject RootObject { get; }

        /// <summary>
        /// JSON errors are rewrapped as SchemaException, while a SchemaException from the
        /// constructor passes through unchanged. JSON of null deserializes to a null root, which
        /// the constructor rejects.
        /// </summary>
        public static Schema Parse(string json)
        {
            try
            {
                return new Schema(JsonConvert.DeserializeObject<SchemaProperty>(json, DefaultJsonSettings));
            }
            catch (JsonException ex)
            {
                throw new SchemaException($"Could not deserialize schema", ex);
            }
        }

        public string Serialize()
        {
            // Only Root is written; Parse rebuilds RootObject from it.
            return JsonConvert.SerializeObject(Root, Formatting.Indented, DefaultJsonSettings);
        }
    }
}
