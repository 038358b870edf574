/*
 * Integer field with long bounds; every type listed in ValidTypes fits in long, and ulong is not
 * listed.
 */
using System;
using System.Collections.Generic;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaInteger : SchemaNumber<long>
    {
        public static IReadOnlyCollection<Type> ValidTypes { get; } = new HashSet<Type> { typeof(byte), typeof(sbyte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long) };
    }
}
