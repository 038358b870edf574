using System;
using System.Reflection;

namespace Garmedor.Libraries.Schema.Generator
{
    public partial class SchemaGenerator
    {
        /// <summary>
        /// The attribute of type T on the member (inherited ones included), if there is one.
        /// </summary>
        private static bool TryGetAttribute<T>(MemberInfo memberInfo, out T attribute) where T : Attribute
        {
            attribute = memberInfo.GetCustomAttribute<T>(true);
            return attribute != null;
        }
    }
}
