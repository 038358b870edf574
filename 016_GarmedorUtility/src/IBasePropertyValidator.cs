using System;

namespace Garmedor.Utility
{
    /// <summary>
    /// Validates the properties of an input model; each created validator serves one input.
    /// </summary>
    public interface IBasePropertyValidator
    {
        /// <summary>
        /// Adds a rule for a property (a dotted name reads a nested property): the message when the value is
        /// not valid. Rules run in the order they were registered.
        /// </summary>
        void Register(string propertyName, Func<object, bool> isValid, string errorMessage);

        /// <summary>
        /// Adds a rule that gives the error message for a value, or null when it is valid.
        /// </summary>
        void Register(string propertyName, Func<object, string> validator);

        bool Contains(string propertyName);

        /// <summary>
        /// The first message of the property's rules for its current value on the instance; null when valid.
        /// </summary>
        string GetErrorMessage(object instance, string propertyName);

        /// <summary>
        /// The messages of all properties, one a line; empty when all are valid.
        /// </summary>
        string GetErrorMessage(object instance);

        bool Validate(object instance);

        bool Validate(object instance, string propertyName);
    }
}
