/*
 * Maps schema validation error codes to localized messages through a lookup table of message
 * factories.
 */
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema;
using Garmedor.Acmp.App.Resources;

using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Extensions
{
    public static class SchemaErrorCodeExtension
    {
        /// <summary>
        /// The values are functions, so each message is read from the resources on every call and
        /// follows the culture in effect at that moment.
        /// </summary>
        private static readonly Dictionary<SchemaErrorCode, Func<string>> ErrorMessages = new Dictionary<SchemaErrorCode, Func<string>>()
        {
            {SchemaErrorCode.Unspecified, () => TextResources.Schema_Unspecified },
            {SchemaErrorCode.Mandatory, () => TextResources.Schema_Mandatory },
            {SchemaErrorCode.String.InvalidPattern, () => TextResources.Schema_String_InvalidPattern },
            {SchemaErrorCode.String.TooLong, () => TextResources.Schema_String_TooLong }
        };

        public static string ToLocalizedString(this SchemaErrorCode code)
        {
            // A null or unmapped code yields a fixed English text followed by the code's ToString.
            // For null, that suffix is empty.
            return code is not null && ErrorMessages.TryGetValue(code, out var msgFunc) ? msgFunc.Invoke() : "Unkown Schema Error Code " + code?.ToString();
        }
    }
}
