/*
 * Pick-list node whose choices the user can extend. Value is the entry at SelectedIndex. The add
 * command prompts for a new entry of at most maxLength characters, appends it and selects it.
 * Setting a value in code selects an existing match or appends the value. Any string parses as
 * itself.
 */
using Acr.UserDialogs;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class EditableEnumNodeViewModel : ValueNodeViewModel<string>,INodeRequired
    {
        private readonly IUserDialogs userDialogs;
        private readonly int maxLength;

        public ICommand AddItem { get; }

        public override string Value
        {
            get
            {
                // Out-of-range indexes, including the initial -1, give a null value.
                if (SelectedIndex < 0 || Source.Count <= SelectedIndex) return null;
                return Source[SelectedIndex];
            }
        }

        public string StringValue
        {
            get
            {
                if (Value == null)
                {
                    return "-";
                }

                return Value;
            }
        }

        public string CancelText
        {
            get
            {
                return TextResources.Cancel;
            }
        }
        private int selectedIndex = -1;

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                // Negative indexes are ignored, so once an entry is chosen, the selection cannot
                // be cleared through this setter.
                if (value >= 0)
                {
                    SetProperty(ref selectedIndex, value);
                    RaisePropertyChanged(nameof(Value));
                    IsModified = true;
                }
            }
        }

        public ObservableCollection<string> Source { get; set; }

        public EditableEnumNodeViewModel(IUserDialogs userDialogs, int maxLength, IEnumerable<string> values, IBasePropertyValidator propertyValidator, bool optionalInput) : base(propertyValidator, optionalInput)
        {
            // The values are copied into a new collection, so later changes to the caller's
            // sequence do not reach Source.
            Source = new ObservableCollection<string>(values);
            this.userDialogs = userDialogs;
            this.maxLength = maxLength;
            AddItem = new DelegateCommand(async () => await ExecuteAddItem());
        }

        private async Task ExecuteAddItem()
        {
            var result = await userDialogs.PromptAsync(new PromptConfig()
                .SetCancellable(true)
                .SetInputMode(InputType.Default)
                .SetMaxLength(maxLength)
                .SetOkText(TextResources.Add)
                .SetCancelText(TextResources.Cancel)
                .SetTitle(TextResources.AddItem));

            // Cancel does nothing. OK with empty text shows an error alert on the main thread
            // instead of adding an entry.
            if (result.Ok)
            {
                if (!string.IsNullOrEmpty(result.Text))
                {
                    //The values List Changed
                    // Create a new ObservableCollection to notify the UI that changed Items exist.
                    Source = new ObservableCollection<string>(Source);
                    Source.Add(result.Text);
                    RaisePropertyChanged(nameof(Source));

                    // IndexOf returns the first match. Text already in the list therefore selects
                    // the existing entry, and the appended copy stays unselected.
                    SelectedIndex = Source.IndexOf(result.Text);
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () => await userDialogs.AlertAsync(TextResources.EmptyItemEntryError));
                }
            }


        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out string result)
        {
            result = value;
            return true;
        }

        protected override void InternalSetValue(string value)
        {
            // Null or empty values are skipped, so the current selection stays.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            var index = Source.IndexOf(value);

            if (index >= 0)
            {
                // An existing match is selected through the field, so no change notification is
                // raised and IsModified stays as it was.
                selectedIndex = index;
            }
            else
            {
                // A new value is added to the current collection in place, then selected through
                // the property, which notifies listeners and marks the node modified.
                Source.Add(value);
                SelectedIndex = Source.Count - 1;
            }
        }
    }
}
