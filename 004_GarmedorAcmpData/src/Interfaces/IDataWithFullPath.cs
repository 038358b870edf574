/*
 * Contract for data exposing a settable full path string, which TicketTextModuleInfo implements.
 */
namespace Garmedor.Acmp.Data.Interfaces
{
    public interface IDataWithFullPath
    {
        string FullPath { get; set; }
    }
}
