/*
 * Builds the select context used to pick a parent for a given location. The kinds offered as
 * parents depend on the location's own kind. When an item is chosen, its id and name are written
 * into the location's parent fields, and then the supplied callback runs.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using System;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
    /// <summary>
    /// Select contexts for select location view models.
    /// </summary>
    public class SelectContexts
    {
        public SelectContext ParentLocation { get; }

        public SelectContexts(Location location, ILogger logger, Action afterSelection)
        {
            // A null location falls back to the Location kind, which offers only Location parents.
            var locationType = ((LocationInfo) location)?.LocationKind ?? LocationKind.Location;

            // For example, a Room may take a Room, Building or Location parent, and any other kind
            // gets the same three.
            LocationKind[] locationTypesToShowForParent = locationType switch
            {
                LocationKind.Location => new[] { LocationKind.Location },
                LocationKind.Building => new[] { LocationKind.Location },
                LocationKind.Room => new[] { LocationKind.Room, LocationKind.Building, LocationKind.Location },
                _ => new[] { LocationKind.Room, LocationKind.Building, LocationKind.Location }
            };

            ParentLocation = new SelectContext(location, "SelectLocation",
                new (string, object)[] { ("LocationKindsToShow", locationTypesToShowForParent) }, x =>
                {
                    using (logger.TrackMethod())
                    {
                        location.ParentId = x.Id;
                        location.ParentName = x.Name;
                        afterSelection();
                        return Task.CompletedTask;
                    }
                });
        }
    }
}
