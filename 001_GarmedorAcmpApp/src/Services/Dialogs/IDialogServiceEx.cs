/*
 * Contract for opening a dialog by name with Prism parameters and a result callback.
 */
using System;
using Prism.Services.Dialogs;

namespace Garmedor.Acmp.App.Services.Dialogs
{
    public interface IDialogServiceEx
    {
        void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
    }
}
