using System;

namespace Zaltario.UBase
{
    /// Major and minor version of a schema, ordered by major then minor.
    public struct SchemaVersion : IComparable<SchemaVersion>
    {
        public SchemaVersion(uint major, uint minor) { Major = major; Minor = minor; }
        public uint Major { get; }
        public uint Minor { get; }
        public int CompareTo(SchemaVersion other)
        {
            return Major != other.Major ? Major.CompareTo(other.Major) : Minor.CompareTo(other.Minor);
        }
    }
}
