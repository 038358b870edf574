using System;

namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements
{
    /// <summary>
    /// Base class for each Api Schema element. Provides a predicate function for validating target value.
    /// </summary>
    /// <typeparam name="T">Target type.</typeparam>
    public abstract class ApiSchemaElement<T>
    {
        /// <summary>
        /// Gets the validation predicate.
        /// </summary>
        /// <returns>Function that takes a string and return a SchemaErrorCode.</returns>
        public abstract Func<T, SchemaErrorCode> GetValidationPredicate();

        /// <summary>
        /// Schema element.
        /// </summary>
        protected System.Xml.Schema.XmlSchemaElement Element { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiSchemaElement{T}"/> class.
        /// </summary>
        /// <param name="element">Schema element.</param>
        protected ApiSchemaElement(System.Xml.Schema.XmlSchemaElement element)
        {
            // May be null when the name was not found in the schema; subclasses must handle that.
            Element = element;
        }
    }
}
