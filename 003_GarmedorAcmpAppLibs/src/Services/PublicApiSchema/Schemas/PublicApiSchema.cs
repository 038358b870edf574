using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Schema;

namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas
{
    /// <summary>
    /// Base class for Public API schemas.
    /// </summary>
    public abstract class PublicApiSchema
    {
        /// <summary>
        /// The XMl schema.
        /// </summary>
        protected XmlSchema Schema { get; }

        /// <summary>
        /// The command definition.
        /// </summary>
        public XmlSchemaElement Command { get; }

        /// <summary>
        /// Dictionary containing api schema validators for each element type.
        /// </summary>
        protected Dictionary<Type, Func<string, object>> ElementValidators { get; } = new Dictionary<Type, Func<string, object>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PublicApiSchema"/> class.
        /// </summary>
        /// <param name="schema">Xml schema for the command.</param>
        protected PublicApiSchema(XmlSchema schema)
        {
            // The fixed index walk below assumes the server layout root element, Response,
            // Command, each the first item of a complex type sequence; any other shape throws an
            // invalid cast or index error.
            Schema = schema;

            // Skip "Response" element
            XmlSchemaElement response = (XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)((XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)((XmlSchemaElement)Schema.Items[0]).SchemaType).Particle).Items[0]).SchemaType).Particle).Items[0];

            // Skip "Command" element
            Command = (XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)response.SchemaType).Particle).Items[0];
        }

        /// <summary>
        /// Registers a factory for a element validator.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <param name="factory">Factory to validator.</param>
        protected void Register<T>(Func<string, ApiSchemaElement<T>> factory)
        {
            // A later registration for the same type replaces the earlier one.
            ElementValidators[typeof(T)] = factory;
        }

        /// <summary>
        /// Gets the api schema element.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <param name="name">Name of the element. Must be defined in schema.</param>
        /// <returns>The new instance of ApiSchemaElement.</returns>
        public ApiSchemaElement<T> GetApiSchemaElement<T>(string name)
        {
            // Throws KeyNotFoundException if no validator was registered for T; the factory itself
            // decides what happens for an unknown name.
            return (ApiSchemaElement<T>)ElementValidators[typeof(T)](name);
        }

        /// <summary>
        /// Gets all api schema elements for each property of schemaType.
        /// </summary>
        /// <typeparam name="TTarget">The target type.</typeparam>
        /// <typeparam name="TSchema">The type of schema.</typeparam>
        /// <returns>Dictionary containing a api schema element for a each property of schemaType.</returns>
        public Dictionary<string, ApiSchemaElement<TTarget>> GetApiSchemaElements<TTarget, TSchema>()
        {
            var elements = new Dictionary<string, ApiSchemaElement<TTarget>>();
            // Only public instance properties whose type is exactly TTarget are picked; each
            // property name must match a schema element name.
            foreach (PropertyInfo t in typeof(TSchema).GetProperties())
            {
                if (t.PropertyType == typeof(TTarget))
                {
                    // Add throws on a duplicate name, though property names of one type are
                    // already distinct.
                    elements.Add(t.Name, GetApiSchemaElement<TTarget>(t.Name));
                }
            }

            return elements;
        }
    }
}
