/*
 * Declares the Themes enum, with None as zero, and a service that saves, loads and looks up sort
 * choices per item kind.
 */
using Garmedor.Acmp.App.Libs.Models;

namespace Garmedor.Acmp.App.Services
{
    public enum Themes
    {
        None = 0,
        Dark,
        Light
    }

    public interface ISortMethodService
    {
        void SaveSortMethod(SelectedSortInfo info);
        SelectedSortInfo GetSortMethod(string itemKind);
        void LoadFromSettings();
    }
}
