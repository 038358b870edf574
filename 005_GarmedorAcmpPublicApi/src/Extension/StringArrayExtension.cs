using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Extension
{
    public static class StringArrayExtension
    {
        /// <summary>
        /// Es wird versucht alle Guids aus dem string[] als Guid auszugeben
        /// Es werden nur die Erfolgreich gelesnen geliefert
        /// </summary>
        public static IList<Guid> ToGuidList(this string[] stringArray)
        {
            // Entries that do not parse, including null, are skipped silently; the result may be
            // shorter than the input or empty.
            var list = new List<Guid>();
            foreach (var item in stringArray)
            {
                if (Guid.TryParse(item, out Guid childTypeGuid))
                {
                    list.Add(childTypeGuid);
                }
            }
            return list;
        }
    }
}
