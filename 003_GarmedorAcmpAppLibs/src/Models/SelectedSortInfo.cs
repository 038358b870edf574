/*
 * A chosen sort: the method id, its type name, and whether the order is inverted.
 */
namespace Garmedor.Acmp.App.Libs.Models
{
    public class SelectedSortInfo
    {
        public bool IsInverted { get; set; }
        public int SortMethodId { get; set; }
        public string SortMethodTypeName { get; set; }
    }
}
