/*
 * Declares an empty class whose only constructor takes no arguments and does nothing.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Documents
{
    public class DeleteContexts
    {
        public DeleteContexts()
        {
        }
    }
}
