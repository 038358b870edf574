/*
 * Edits the responsibility text of a master-data contact link passed in as "Item". The text is
 * copied into Responsibility on opening and written back into that same object on save, so the
 * caller sees the change through its own reference. Both commands close the dialog with null
 * parameters.
 */
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.Dialogs
{
    internal class ResponsibilityDialogViewModel : BindableBase, IDialogAware
    {
        private MasterDataContactLink item;
        public string Responsibility { get; set; }

        public ICommand SaveCommand { get; }
        public ICommand CloseCommand { get; }
        public event Action<IDialogParameters> RequestClose;

        public bool CanCloseDialog()
        {
            return true;
        }

        public ResponsibilityDialogViewModel()
        {
            SaveCommand = new DelegateCommand(() =>
            {
                item.Responsibility = Responsibility;
                RequestClose?.Invoke(null);
            });
            CloseCommand = new DelegateCommand(() => RequestClose?.Invoke(null));
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            if (parameters.ContainsKey("Item"))
            {
                item = (MasterDataContactLink)parameters["Item"];
                Responsibility = item.Responsibility;
                // Responsibility has no notifying setter, so the change is raised here so the view
                // shows the loaded text.
                RaisePropertyChanged(nameof(Responsibility));
            }
        }
    }
}
