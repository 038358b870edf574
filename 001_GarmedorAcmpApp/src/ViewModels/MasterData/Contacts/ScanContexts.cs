/*
 * Scan context for a contact; the constructor keeps no state.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
    public class ScanContexts
    {
        public ScanContexts(Contact contact)
        {

        }
    }
}
