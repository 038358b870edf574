using System.Collections.Generic;
using Garmedor.Utility.Extensions.Object;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients
{
    public class OpenClientResult
    {
        /// <summary>
        /// Returns false when the key is missing or its value is not a string; value is then null.
        /// </summary>
        public bool TryGetPropertyStringValue(string key, out string value)
        {
            if (AuthenticationProtocolProperties.TryGetValue(key, out object objValue)
                && objValue.Is(out string s))
            {
                value = s;
                return true;
            }
            value = null;
            return false;
        }

        public Dictionary<string, object> AuthenticationProtocolProperties
        {
            get;
            set;
        } = new Dictionary<string, object>();
    }
}
