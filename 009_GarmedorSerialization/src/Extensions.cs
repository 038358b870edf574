using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Serialization
{
    public static class Extensions
    {
        /// <summary>
        /// Converts a list to a serializable interface list.
        /// </summary>
        /// <typeparam name="T">The type of an interface.</typeparam>
        /// <param name="list">The list to convert.</param>
        /// <returns></returns>
        public static SerializableInterfaceList<T> ToSerializableInterfaceList<T>(this List<T> list)
        {
            // Copies the list's items into a new instance, so later changes to the source list are
            // not seen here; a null list makes AddRange throw.
            var retVal =
                new SerializableInterfaceList<T>();

            retVal.AddRange(list);

            return retVal;
        }

        /// <summary>
        /// Gets the assembly qualified name of a type without the version and culture
        /// so it does not break severely when updating.
        /// </summary>
        /// <param name="type">The type to convert.</param>
        /// <returns></returns>
        public static string GetSerializableTypeName(this Type type)
        {
            // Only assembly and type name. Should improve deserialization when 
            // new assembly versions are available.
            return
                string.Join(", ",
                    type.FullName, type.Assembly.GetName().Name);
        }
    }
}
