/*
 * Builds a DeleteContext for a location's parent link. Running it clears the location's parent id
 * and parent name, then calls the supplied afterDelete callback.
 */
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using System;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
    public class DeleteContexts
    {
        public DeleteContext ParentLocation { get; }

        public DeleteContexts(Location location, Action afterDelete)
        {
            ParentLocation = new DeleteContext(() => {
                location.ParentId = null;
                location.ParentName = null;
                afterDelete();
            });
        }
    }
}
