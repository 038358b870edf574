/*
 * Fixed pick-list node. Value is the entry at SelectedIndex or null, the user selects by index,
 * and setting a value looks it up in the list. Any string parses as itself.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class EnumNodeViewModel : ValueNodeViewModel<string>, INodeRequired
    {
        public override string Value
        {
            get
            {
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
                // Negative indexes are ignored, so the user cannot deselect. InternalSetValue can
                // still reset the field to -1.
                if (value >= 0) 
                {
                    SetProperty(ref selectedIndex, value);
                    RaisePropertyChanged(nameof(Value));
                    IsModified = true;
                }

            }
        }

        /// <summary>
        /// Source is built once from the constructor's values and never replaced.
        /// </summary>
        public ObservableCollection<string> Source { get; }

        public EnumNodeViewModel(IEnumerable<string> values, IBasePropertyValidator propertyValidator, bool optionalInput) : base(propertyValidator, optionalInput)
        {
            Source = new ObservableCollection<string>(values);
        }

        protected override void InternalSetValue(string value)
        {
            // A value not in the list gives -1, so Value becomes null. The field is written
            // directly, without change notification and without marking the node modified.
            var index = Source.IndexOf(value);
            selectedIndex = index;
        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out string result)
        {
            result = value;
            return true;
        }
    }
}
