/*
 * Scan context built from a company; the constructor stores nothing.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class ScanContexts
    {

        public ScanContexts(Company item)
        {

        }
    }
}
