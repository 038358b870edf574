/*
 * Backs a dialog for choosing one sort mode from a list of names and toggling inverted order.
 * OnDialogOpened reads the "SingleselectDialog" options to set the title, the inversion flag and
 * one radio entry per name. Close hands back the checked name and the flag, while Cancel returns
 * only a "Cancel" key.
 */
using Garmedor.Acmp.App.Models;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.Dialogs
{
    public class SortingmodeDialogViewModel : BindableBase, IDialogAware
    {
        private string title;
        private bool isSortingInverted;

        public event Action<IDialogParameters> RequestClose;

        public ICommand Close { get; }
        public ICommand Cancel { get; }
        public ICommand InvertSortingCommand { get; }

        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        public bool CanCloseDialog()
        {
            return true;
        }

        public bool IsSortingInverted
        {
            get { return isSortingInverted; }
            set { SetProperty(ref isSortingInverted, value); }
        }

        public ObservableCollection<RadioButtonSelection> Items { get; } = new ObservableCollection<RadioButtonSelection>();

        public SortingmodeDialogViewModel()
        {
            Close = new DelegateCommand(() => ExecuteCloseCommand());
            Cancel = new DelegateCommand(() => ExecuteCancelCommand());
            InvertSortingCommand = new DelegateCommand(() =>
            {
                // Toggles the flag that Close returns under "Invert".
                IsSortingInverted = !IsSortingInverted;
                RaisePropertyChanged(nameof(IsSortingInverted));
            });
        }

        public void OnDialogClosed()
        {
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            if (parameters.TryGetValue("SingleselectDialog", out SingleselectDialogOptions options))
            {
                bool isFirstIteration = true;
                Title = options.Title;
                IsSortingInverted = options.IsInverted;

                foreach (var item in options.Items)
                {
                    // With no preselected name, the first entry is checked; otherwise each entry
                    // is checked when it equals SelectedItem. For names ["Name", "Date"],
                    // SelectedItem "" checks Name, "Date" checks only Date, and "Size" checks
                    // neither.
                    if(isFirstIteration && String.IsNullOrEmpty(options.SelectedItem)) {
                        isFirstIteration = false;
                        Items.Add(new RadioButtonSelection() { Value = item, IsChecked = true });
                    } else {
                        Items.Add(new RadioButtonSelection() { Value = item, IsChecked = options.SelectedItem == item });
                    }
                }
            }
        }

        private void ExecuteCloseCommand()
        {
            var parameters = new DialogParameters();
            // With no item checked, SelectedItem is left out, so callers keep their sort as on a
            // dismissed dialog.
            var selectedItem = Items.FirstOrDefault(x => x.IsChecked);
            if (selectedItem != null)
                parameters.Add("SelectedItem", selectedItem.Value);
            // The flag is always returned, even when no entry is checked.
            parameters.Add("Invert", IsSortingInverted);

            RequestClose?.Invoke(parameters);
        }

        private void ExecuteCancelCommand()
        {
            var parameters = new DialogParameters();
            // Only the presence of this key marks a cancel; its value is null.
            parameters.Add("Cancel", null);

            RequestClose?.Invoke(parameters);
        }

        public class RadioButtonSelection
        {
            /// <summary>
            /// Plain property with no change notification; the radio button binding writes it.
            /// Close takes the first entry with it set, so if two duplicate names both match, the
            /// earlier one wins.
            /// </summary>
            public bool IsChecked { get; set; }
            public string Value { get; set; }
        }
    }
}
