/*
 * Adds a settable parent, letting localized items link into a hierarchy as TicketCategory does.
 */
namespace Garmedor.Acmp.Data.Interfaces
{
    public interface ILocalizedObjectWithParent : ILocalizedObject
    {
        ILocalizedObjectWithParent Parent { get; set; }
    }
}
