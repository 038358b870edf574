/*
 * Carries only the return date when an item comes back, beside the fields AcmpData supplies.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class ReturnAsset : AcmpData
    {
        public DateTime LentReturnDate { get; set; }
    }
}
