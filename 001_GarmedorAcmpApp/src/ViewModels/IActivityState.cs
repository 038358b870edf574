/*
 * Busy and idle state with change notifications. BusyBlock returns a disposable scope, and its
 * caller attributes let an implementation record the member, file and line that opened it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.ViewModels
{
    public interface IActivityState : INotifyPropertyChanged
    {
        bool IsBusy { get; }
        bool IsIdle { get; }
        event EventHandler OnStateChanged;

        IDisposable BusyBlock(
            [CallerMemberName] string callerMemberName = null,
            [CallerFilePath] string callerFile = null,
            [CallerLineNumber] int callerLine = LoggerConstants.CallerLineNumberNotFound);
    }
}
