/*
 * Real-number field with decimal bounds; float and double values beyond decimal's range of about
 * 7.9e28 cannot be held in them.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaRealNumber : SchemaNumber<decimal>
    {
        public static IReadOnlyCollection<Type> ValidTypes { get; } = new HashSet<Type> { typeof(float), typeof(double), typeof(decimal) };
    }
}
