/*
 * Contract for views with a selection mode, exposing commands that enter and cancel it.
 */
using Prism.Commands;

namespace Garmedor.Acmp.App.ViewModels.Interfaces
{
    public interface IMultiSelect
    {
        bool AllowMultiSelect { get; }
        bool IsMultiSelect { get; }

        DelegateCommand InitiateSelectCommand { get; }
        DelegateCommand CancelSelectCommand { get; }
    }
}
