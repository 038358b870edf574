using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Utility
{
    /// <summary>
    /// Rules per property name, run against the property values read from the validated instance.
    /// </summary>
    public class BasePropertyValidator : IBasePropertyValidator
    {
        private readonly List<KeyValuePair<string, Func<object, string>>> rules = new List<KeyValuePair<string, Func<object, string>>>();

        public void Register(string propertyName, Func<object, bool> isValid, string errorMessage)
        {
            Register(propertyName, value => isValid(value) ? null : errorMessage);
        }

        public void Register(string propertyName, Func<object, string> validator)
        {
            rules.Add(new KeyValuePair<string, Func<object, string>>(propertyName, validator));
        }

        public bool Contains(string propertyName) => rules.Any(rule => rule.Key == propertyName);

        public string GetErrorMessage(object instance, string propertyName)
        {
            var propertyRules = rules.Where(rule => rule.Key == propertyName).ToList();
            if (propertyRules.Count == 0)
            {
                return null;
            }

            var value = ReadValue(instance, propertyName);
            return propertyRules.Select(rule => rule.Value(value)).FirstOrDefault(message => !string.IsNullOrEmpty(message));
        }

        public string GetErrorMessage(object instance)
        {
            return string.Join(Environment.NewLine, rules.Select(rule => rule.Key).Distinct()
                .Select(name => GetErrorMessage(instance, name)).Where(message => !string.IsNullOrEmpty(message)));
        }

        public bool Validate(object instance) => string.IsNullOrEmpty(GetErrorMessage(instance));

        public bool Validate(object instance, string propertyName) => string.IsNullOrEmpty(GetErrorMessage(instance, propertyName));

        /// <summary>
        /// Follows a dotted name ("AssetViewModel.Name") through the instance's properties; null where a
        /// step is null or missing.
        /// </summary>
        private static object ReadValue(object instance, string propertyName)
        {
            foreach (var name in propertyName.Split('.'))
            {
                instance = instance?.GetType().GetProperty(name)?.GetValue(instance);
            }

            return instance;
        }
    }
}
