/*
 * Select context built from a company and a logger; the constructor keeps neither.
 */
using Garmedor.Acmp.Data;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class SelectContexts
    {
        public SelectContexts(Company contact, ILogger logger)
        {
           
        }
    }
}
