/*
 * Holds memory figures as plain ints: physical and virtual totals and free amounts, plus slot
 * counts.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
    public class TMemory_V1
    {
        public int PhysicalFree { get; set; }
        public int PhysicalTotal { get; set; }
        public int SlotCount { get; set; }
        public int SlotUsed { get; set; }
        public int VirtualTotal { get; set; }
        public int VirtualFree { get; set; }
    }
}
