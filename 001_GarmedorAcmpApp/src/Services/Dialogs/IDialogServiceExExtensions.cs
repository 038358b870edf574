/*
 * Adds shorthand overloads of IDialogServiceEx.ShowDialog that pass null for the omitted
 * parameters or callback, and an awaitable form that turns the dialog's result callback into a
 * task.
 */
using System;
using System.Threading.Tasks;
using Prism.Services.Dialogs;

namespace Garmedor.Acmp.App.Services.Dialogs
{
    public static class IDialogServiceExExtensions
    {
        public static void ShowDialog(this IDialogServiceEx dialogService, string name)
        {
            dialogService.ShowDialog(name, null, null);
        }

        public static void ShowDialog(this IDialogServiceEx dialogService, string name, Action<IDialogResult> callback)
        {
            dialogService.ShowDialog(name, null, callback);
        }

        public static void ShowDialog(this IDialogServiceEx dialogService, string name, IDialogParameters parameters)
        {
            dialogService.ShowDialog(name, parameters, null);
        }

        public static Task<IDialogResult> ShowDialogAsync(this IDialogServiceEx dialogService, string name, IDialogParameters parameters = null)
        {
            var tcs = new TaskCompletionSource<IDialogResult>();
            // The returned task completes only when the service invokes this callback with the
            // result; if it never does, awaiting it never finishes.
            dialogService.ShowDialog(name, parameters, (dialogResult) => tcs.SetResult(dialogResult));

            return tcs.Task;
        }
    }
}
