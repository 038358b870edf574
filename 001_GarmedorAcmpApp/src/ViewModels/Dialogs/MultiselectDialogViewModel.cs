/*
 * Backs a dialog that lets the user tick several entries from a list of id/name pairs.
 * OnDialogOpened fills the title and items from the "MultiselectDialog" options. Close returns the
 * ticked ids under "DialogResult", while Cancel returns a "Cancel" key so the caller can tell the
 * two outcomes apart.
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
    public class MultiselectDialogViewModel : BindableBase, IDialogAware
    {
        private string title;

        public event Action<IDialogParameters> RequestClose;

        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        public ObservableCollection<SelectionItem> Items { get; } = new ObservableCollection<SelectionItem>();
        public ICommand Close { get; }
        public ICommand Cancel { get; }

        public MultiselectDialogViewModel()
        {
            Close = new DelegateCommand(() => ExecuteCloseCommand());
            Cancel = new DelegateCommand(() => ExecuteCancelCommand());
        }

        private void ExecuteCloseCommand()
        {
            var parameters = new DialogParameters();
            // The Where/Select query is deferred, so IsSelected is read when the receiver
            // enumerates the result, not at the moment of closing.
            parameters.Add("DialogResult", Items.Where(x => x.IsSelected).Select(x => x.Id));
            
            RequestClose?.Invoke(parameters);
        }

        private void ExecuteCancelCommand()
        {
            var parameters = new DialogParameters();
            parameters.Add("Cancel", null);

            RequestClose?.Invoke(parameters);
        }

        public void OnDialogClosed()
        {
        }

        public bool CanCloseDialog()
        {
            return true;
        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // Without options under that key, or with options of another type, the dialog opens
            // with no title and no items.
            if (parameters.TryGetValue("MultiselectDialog", out MultiselectDialogOptions options))
            {
                Title = options.Title;

                foreach (var item in options.Items)
                {
                    Items.Add(new SelectionItem(item.Key, item.Value));
                }
            }
        }

        public class SelectionItem
        {
            public string Name { get; }
            public Guid Id { get; }
            /// <summary>
            /// Plain property without change notification; the view writes it through its binding.
            /// </summary>
            public bool IsSelected { get; set; }

            public SelectionItem(Guid id, string name)
            {
                Id = id;
                Name = name;
            }
        }
    }
}
