/*
 * Builds a new TTarget from an instance of a subclass by copying every public property whose name
 * matches a settable property of TTarget. The matching pairs for each combination of types are
 * found by reflection once and kept in a process-wide cache, so later conversions only get and set
 * values.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace Garmedor.Acmp.App.Libs.Helper
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Keyed by the full names of the source's runtime type and the target type. It is a
        /// concurrent dictionary, so it can be read and filled from several threads.
        /// </summary>
        private static ConcurrentDictionary<string, List<(PropertyInfo src, PropertyInfo target)>> cache = new ConcurrentDictionary<string, List<(PropertyInfo src, PropertyInfo target)>>();

        public static TTarget ConvertSubclassToBaseclass<TSource, TTarget>(TSource source) where TSource : TTarget where TTarget : new()
        {
            var result = new TTarget();
            // The runtime type, not TSource, decides which properties are read and which cache
            // entry is used. A null source throws NullReferenceException here.
            var type = source.GetType();
            var baseClassType = result.GetType();
            var cacheKey = type.FullName + "->" + baseClassType.FullName;

            if (!cache.TryGetValue(cacheKey, out var properties))
            {
                properties = new List<(PropertyInfo src, PropertyInfo target)>();

                var typeProps = type.GetProperties();
                var baseClassProps = baseClassType.GetProperties();

                foreach (var prop in typeProps)
                {
                    foreach (var baseClassProp in baseClassProps)
                    {
                        if (prop.Name == baseClassProp.Name)
                        {
                            if (baseClassProp.SetMethod != null)
                                properties.Add((prop, baseClassProp));
                        }
                    }
                }
                // If two threads miss the cache at once, both build equal lists and only the first
                // TryAdd is stored.
                cache.TryAdd(cacheKey, properties);
            }

            foreach (var (src, target) in properties)
            {
                // Values are assigned as they are, so reference-typed properties end up shared
                // between the source and the result.
                target.SetValue(result, src.GetValue(source));
            }
            return result;
        }
    }
}
