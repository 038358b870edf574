/*
 * Text module summary with a path and a full path, the latter exposed through IDataWithFullPath.
 */
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public class TicketTextModuleInfo : AcmpData, IDataWithFullPath
    {
        public string Path { get; set; }
        public string FullPath { get; set; }
    }
}
