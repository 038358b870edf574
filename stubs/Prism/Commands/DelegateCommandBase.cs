// Stands in for Prism: what the delegate commands share: telling of a changed CanExecute, on the thread
// that made the command, also whenever an observed property (a path such as ActivityState.IsIdle) changes.
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly SynchronizationContext synchronizationContext = SynchronizationContext.Current;

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            if (synchronizationContext != null && synchronizationContext != SynchronizationContext.Current)
                synchronizationContext.Post(_ => CanExecuteChanged?.Invoke(this, EventArgs.Empty), null);
            else
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void ObservesPropertyInternal<T>(Expression<Func<T>> propertyExpression)
        {
            PropertyObserver.Observe(propertyExpression.Body, RaiseCanExecuteChanged);
        }

        protected abstract void Execute(object parameter);

        protected abstract bool CanExecute(object parameter);

        void ICommand.Execute(object parameter) => Execute(parameter);

        bool ICommand.CanExecute(object parameter) => CanExecute(parameter);
    }
}
