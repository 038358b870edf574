/*
 * Base type whose instances are equal when their Guid Ids match, whatever their concrete type;
 * null or other types compare unequal. Hash codes follow Id, so an item's Id must not change while
 * it sits in a HashSet or serves as a dictionary key.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class UniqueIdentifiableData
    {
        public Guid Id { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as UniqueIdentifiableData;
            if (other != null)
            {
                return Id.Equals(other.Id);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
