// Stands in for Prism: dialogs shown by registered name, their view models and their results.
using System;
using System.Threading.Tasks;
using Prism.Common;

namespace Prism.Services.Dialogs
{
    public interface IDialogService
    {
        /// <summary>Shows the dialog; <paramref name="callback"/> gets its result once it has closed.</summary>
        void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
    }

    public static class IDialogServiceExtensions
    {
        /// <summary>Shows the dialog; the task ends with its result once it has closed.</summary>
        public static Task<IDialogResult> ShowDialogAsync(this IDialogService dialogService, string name, IDialogParameters parameters = null)
        {
            var completion = new TaskCompletionSource<IDialogResult>();
            dialogService.ShowDialog(name, parameters, completion.SetResult);
            return completion.Task;
        }
    }

    public interface IDialogAware
    {
        bool CanCloseDialog();

        void OnDialogClosed();

        void OnDialogOpened(IDialogParameters parameters);

        /// <summary>Raised by the view model to close the dialog with these result parameters.</summary>
        event Action<IDialogParameters> RequestClose;
    }

    public interface IDialogParameters : IParameters
    {
    }

    public class DialogParameters : ParametersBase, IDialogParameters
    {
    }

    public interface IDialogResult
    {
        Exception Exception { get; }

        IDialogParameters Parameters { get; }
    }

    internal class DialogResult : IDialogResult
    {
        public Exception Exception { get; set; }

        public IDialogParameters Parameters { get; set; }
    }
}
