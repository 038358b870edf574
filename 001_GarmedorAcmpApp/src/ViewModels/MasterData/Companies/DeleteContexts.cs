/*
 * Placeholder holder type whose constructor ignores the given company.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Companies
{
    public class DeleteContexts
    {

        public DeleteContexts(Company item)
        {
      
        }

    }
}
