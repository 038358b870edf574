/*
 * Wraps an immutable System.Version so that XmlSerializer can write it as its dotted text, and so
 * it can be compared, ordered and converted to and from Version. Every setter builds a new Version
 * from the current parts with one part replaced. Equality and hashing go through the four part
 * properties, while the ordering operators and CompareTo use Version's own comparison.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garmedor.Serialization
{
    /// <summary>
    /// Serializable wrapper for <see cref="System.Version"/>.
    /// </summary>
    [Serializable]
    public class SerializableVersion
        : IXmlSerializable, IComparable
    {
        // System.Version is not serializable by default we have to wrap it
        private Version version;

        public int Major
        {
            get => version.Major;
            // The four-part Version constructor rejects negatives, so after Parse("1.2") leaves
            // Build and Revision at -1, any setter throws ArgumentOutOfRangeException.
            set => version = new Version(value, version.Minor, version.Build, version.Revision);
        }

        public int Minor
        {
            get => version.Minor;
            set => version = new Version(version.Major, value, version.Build, version.Revision);
        }

        public int Patch
        {
            get => version.Build;
            set => version = new Version(version.Major, version.Minor, value, version.Revision);
        }

        public int BuildNumber
        {
            get => version.Revision;
            set => version = new Version(version.Major, version.Minor, version.Build, value);
        }

        /// <summary>
        /// Version 0.0.0.0
        /// </summary>
        public static readonly SerializableVersion Zero = new SerializableVersion();

        /// <summary>
        /// Initializes a default version (0.0.0.0).
        /// </summary>
        public SerializableVersion()
        {
            this.version = new Version(0, 0, 0, 0);
        }

        public SerializableVersion(Version version)
        {
            this.version = version ?? throw new ArgumentNullException(nameof(version));
        }

        public SerializableVersion(int major, int minor, int patch, int buildNumber)
        {
            this.version = new Version(major, minor, patch, buildNumber);
        }

        /// <summary>
        /// Parses a version string.
        /// </summary>
        /// <param name="version">The string of the version, e.g. 1.2.3.4</param>
        /// <returns></returns>
        public static SerializableVersion Parse(string version)
        {
            return new SerializableVersion(Version.Parse(version));
        }

        public static implicit operator Version(SerializableVersion version)
        {
            // Version is immutable, so handing out the wrapped instance cannot change this
            // wrapper.
            return version.version;
        }

        public static implicit operator SerializableVersion(Version version)
        {
            // A null Version throws ArgumentNullException through the constructor instead of
            // producing null.
            return new SerializableVersion(version);
        }

        public static bool operator >(SerializableVersion v1, SerializableVersion v2)
        {
            return v1.version > v2.version;
        }

        public static bool operator <(SerializableVersion v1, SerializableVersion v2)
        {
            return v1.version < v2.version;
        }

        public static bool operator >=(SerializableVersion v1, SerializableVersion v2)
        {
            return v1.version >= v2.version;
        }

        public static bool operator <=(SerializableVersion v1, SerializableVersion v2)
        {
            return v1.version <= v2.version;
        }

        public static bool operator ==(SerializableVersion v1, SerializableVersion v2)
        {
            // Two nulls are equal, and a null never equals a non-null, without calling Equals on
            // null.
            if (v1 is null)
                return v2 is null;

            return v1.Equals(v2);
        }

        public static bool operator !=(SerializableVersion v1, SerializableVersion v2)
        {
            if (v1 is null)
                return !(v2 is null);

            return !v1.Equals(v2);
        }

        public override string ToString()
        {
            return version.ToString();
        }

        // XML (de)serialization

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads the element's text and moves past its end tag, leaving the reader after the
            // element as XmlSerializer expects.
            var str = reader.ReadElementContentAsString();
            version = Version.Parse(str);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue(version.ToString());
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj is SerializableVersion v)
                return Equals(v);

            return false;
        }

        public bool Equals(SerializableVersion other)
        {
            if (other is null)
                return false;

            return
                Major == other.Major &&
                Minor == other.Minor &&
                Patch == other.Patch &&
                BuildNumber == other.BuildNumber;
        }

        public override int GetHashCode()
        {
            return
                Major.GetHashCode() ^
                Minor.GetHashCode() ^
                Patch.GetHashCode() ^
                BuildNumber.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            if (obj is SerializableVersion)
                return version.CompareTo((obj as SerializableVersion).version);

            if (obj is Version)
                return version.CompareTo((Version)obj);

            // Null and any type other than SerializableVersion or Version sort before this
            // instance.
            return 1;
        }
    }
}
