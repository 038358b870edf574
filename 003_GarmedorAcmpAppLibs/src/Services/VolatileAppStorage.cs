/*
 * An in-memory key-value store backed by a ConcurrentDictionary, so values last only as long as
 * this instance and can be reached from several threads.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class VolatileAppStorage : IVolatileAppStorage
    {
        private readonly ConcurrentDictionary<string, object> data = new ConcurrentDictionary<string, object>();


        public bool Contains(string key)
        {
            return data.ContainsKey(key);
        }


        /// <summary>
        /// The value is cast to T, so a stored value of another type throws InvalidCastException. A
        /// missing key returns fallback.
        /// </summary>
        public T Get<T>(string key, T fallback = default(T))
        {
            if (Contains(key) && data.TryGetValue(key, out object value))
            {
                return (T)value;
            }

            return fallback;
        }


        public void Remove(string key)
        {
            if (Contains(key))
            {
                data.TryRemove(key, out _);
            }
        }


        public void Set(string key, object value)
        {
            // Adds the key, or replaces any existing value with the new one.
            data.AddOrUpdate(key, value, (oKey, oValue) => oValue = value);
        }
    }
}
