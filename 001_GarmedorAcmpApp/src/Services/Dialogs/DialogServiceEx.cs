using System;
using Prism.Services.Dialogs;

namespace Garmedor.Acmp.App.Services.Dialogs
{
    /// <summary>
    /// Passes dialog requests on to Prism's dialog service.
    /// </summary>
    public class DialogServiceEx : IDialogServiceEx
    {
        private readonly IDialogService dialogService;

        public DialogServiceEx(IDialogService dialogService)
        {
            this.dialogService = dialogService;
        }

        public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
        {
            dialogService.ShowDialog(name, parameters, callback);
        }
    }
}
