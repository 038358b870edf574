/*
 * Base record for named items with an own Id and an optional ParentId; each new instance gets a
 * fresh Guid.
 */
namespace Garmedor.Acmp.Data
{
    using System;
    using System.Diagnostics;

    [DebuggerDisplay("{Id.ToString()}, {ParentId.ToString()}")]
    public class AcmpData : UniqueIdentifiableData, ICloneable
    {
        public string Name { get; set; }
        public Guid? ParentId { get; set; }

        public AcmpData()
        {
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Shallow copy: the clone keeps the same Id and shares every referenced object with the
        /// original.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
