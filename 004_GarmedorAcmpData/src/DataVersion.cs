/*
 * Pairs a key Guid with a version Guid.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class DataVersion
    {
        public Guid Key { get; set; }
        public Guid Version { get; set; }
    }
}
