/*
 * Backs a progress dialog whose items and control come from a MultiProgressDialogOptions object
 * passed under "Options". On open the dialog registers itself with that object through SetDialog,
 * so the options side can call Close and await ShouldRetry. The hardware back button is swallowed
 * until the dialog closes. ShouldRetry and the Retry and Cancel commands share
 * retryCompletionSource: the pending task completes with true on Retry and false on Cancel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Events;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace Garmedor.Acmp.App.ViewModels.Dialogs
{
    public class MultiProgressDialogViewModel : BindableBase, IDialogAware
    {
        private readonly IHardwareNavigation hardwareNavigation;
        private readonly IDevice device;
        private MultiProgressDialogOptions options;
        /// <summary>
        /// Non-null only while ShouldRetry awaits the user's choice; the commands complete it.
        /// </summary>
        private TaskCompletionSource<bool> retryCompletionSource;

        /// <summary>
        /// Null until OnDialogOpened sets the options.
        /// </summary>
        public IEnumerable<ProgressItem> Items => options?.Items;

        public event Action<IDialogParameters> RequestClose;

        public ICommand CancelCommand { get; }

        private bool canRetry;
        public bool CanRetry
        {
            get => canRetry;
            set => SetProperty(ref canRetry, value);
        }

        public ICommand RetryCommand { get; }

        public MultiProgressDialogViewModel(
            IHardwareNavigation hardwareNavigation,
            IDevice device)
        {
            this.hardwareNavigation = hardwareNavigation;
            this.device = device;

            CancelCommand = new DelegateCommand(() =>
            {
                // Ends a pending retry wait with false before cancelling the options; with no wait
                // pending, only the options are cancelled.
                retryCompletionSource?.SetResult(false);
                options.Cancel();
            });

            RetryCommand = new DelegateCommand(() =>
            {
                retryCompletionSource?.SetResult(true);
            });
        }

        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogClosed()
        {
            hardwareNavigation.OnHardwareBackButtonPressed -= HardwareNavigation_OnHardwareBackButtonPressed;
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            hardwareNavigation.OnHardwareBackButtonPressed += HardwareNavigation_OnHardwareBackButtonPressed;

            options = parameters.GetValue<MultiProgressDialogOptions>("Options");
            options.SetDialog(this);

            // An empty property name tells bindings that every property changed, which refreshes
            // Items and CanRetry at once.
            this.RaisePropertyChanged(string.Empty);
        }

        private void HardwareNavigation_OnHardwareBackButtonPressed(object sender, HardwareBackButtonPressedArgs e)
        {
            // Marks every back press as handled while the dialog is open.
            e.Handled = true;
        }

        internal void Close()
        {
            // Marshals the close request to the main thread, so Close can be called from
            // background work.
            device.BeginInvokeOnMainThread(() =>
            {
                RequestClose?.Invoke(null);
            });
        }

        internal async Task<bool> ShouldRetry()
        {
            retryCompletionSource = new TaskCompletionSource<bool>();

            CanRetry = true;

            bool retry = await retryCompletionSource.Task.ConfigureAwait(false);
            retryCompletionSource = null;
            CanRetry = false;
            return retry;
        }
    }
}
