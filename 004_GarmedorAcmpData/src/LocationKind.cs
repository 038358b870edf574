/*
 * Grades a location entry as a location, building or room, numbered 0 to 2.
 */
namespace Garmedor.Acmp.Data
{
    public enum LocationKind
    {
        Location = 0,
        Building = 1,
        Room = 2
    }
}
