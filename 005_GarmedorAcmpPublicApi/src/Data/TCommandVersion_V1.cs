using Garmedor.Acmp.Data;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// PublicApi Container für CommandVersion
    /// </summary>
    [Serializable]
    public class TCommandVersion_V1
    {
        /* Operatoren */
        public static implicit operator CommandVersion(TCommandVersion_V1 right)
        {
            // Versions is passed on as the same list instance, not copied; a null list stays null.
            CommandVersion result = new CommandVersion()
            {
                CommandName = right.CommandName,
                Versions = right.Versions,
            };
            // There is no conversion back from CommandVersion in this type.
            return result;
        }

        /* Attribute */
        /// <summary>
        /// Name des Commands
        /// </summary>
        public string CommandName { get; set; }

        /// <summary>
        /// Versionen des Commands
        /// </summary>
        [XmlArrayItem("Value")]
        public List<int> Versions { get; set; }
    }
}
