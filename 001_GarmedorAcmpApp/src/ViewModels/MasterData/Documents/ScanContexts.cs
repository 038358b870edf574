/*
 * Empty type passed as the scan-context type argument to the document edit view model.
 */
namespace Garmedor.Acmp.App.ViewModels.MasterData.Documents
{
    public class ScanContexts
    {
    }
}
