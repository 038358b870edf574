/*
 * Read-only English and German captions shared by ticket lookup types such as status and priority.
 */
namespace Garmedor.Acmp.Data.Interfaces
{
    public interface ILocalizedObject
    {
        string Caption_en { get; }
        string Caption_de { get; }
    }
}
