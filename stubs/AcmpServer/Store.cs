// Stands in for the management server's database: items per area seeded from Data/*.xml, data versions and user rights, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;

namespace AcmpServer
{
    /// <summary>
    /// The rights and visible action directories of one user (Data/Rights.xml).
    /// </summary>
    public class UserRights
    {
        [XmlAttribute]
        public string Username { get; set; }

        [XmlArrayItem("string")]
        public List<AcmpGuid> AcmpRights { get; set; } = new List<AcmpGuid>();

        [XmlArrayItem("string")]
        public List<AcmpGuid> VisibleActionIds { get; set; } = new List<AcmpGuid>();
    }

    /// <summary>
    /// Each area reads its seed with Load&lt;T&gt; (the file holds the area's items as the
    /// public API's own T*_Vn classes) and keeps the items itself. Every save or delete calls
    /// Changed with the area's item-kind key and the item ids, so GetDataVersions reports new
    /// versions. Handlers run one at a time (PublicApi locks the store).
    /// </summary>
    public class Store
    {
        private readonly Dictionary<Guid, Guid> versions = new Dictionary<Guid, Guid>();

        public Store(string folder)
        {
            Folder = folder;
            Rights = Load<List<UserRights>>("Rights");
        }

        public string Folder { get; }

        public List<UserRights> Rights { get; }

        public T Load<T>(string name)
        {
            using (var stream = File.OpenRead(Path.Combine(Folder, name + ".xml")))
            {
                return (T)new XmlSerializer(typeof(T), new XmlRootAttribute(name)).Deserialize(stream);
            }
        }

        /// <summary>
        /// The rights of the session's user; none for a user without entry.
        /// </summary>
        public UserRights RightsOf(SicsSession session) => Rights.FirstOrDefault(r => string.Equals(r.Username, session.Username, StringComparison.OrdinalIgnoreCase)) ?? new UserRights();

        /// <summary>
        /// The data version of a key (an item kind or an item id); a key seen first gets one.
        /// </summary>
        public Guid Version(Guid key)
        {
            if (!versions.TryGetValue(key, out var version))
            {
                versions[key] = version = Guid.NewGuid();
            }
            return version;
        }

        public void Changed(params Guid[] keys)
        {
            foreach (var key in keys)
            {
                versions[key] = Guid.NewGuid();
            }
        }
    }
}
