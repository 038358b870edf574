/*
 * Holds a dialog's outcome for Prism's dialog service: the returned parameters plus an optional
 * exception.
 */
using Prism.Services.Dialogs;
using System;

namespace Garmedor.Acmp.App.Services.Dialogs
{
    public class DialogResult : IDialogResult
    {
        public Exception Exception { get; set; }

        public IDialogParameters Parameters { get; set; }
    }
}
