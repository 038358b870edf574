/*
 * Wraps a date picker so the date can be left empty. A nullable Date bindable property decides
 * which child views show: the placeholder label when it is null, and the picker and delete button
 * when it holds a value. The two commands and the picker's selection event all write through Date,
 * so its change callback is the one place where visibility and the picker's date are updated.
 * Format and PlaceholderText are copied straight onto the picker and the label when they change.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NullableDatePicker : ContentView
    {
        public bool IsNull => !Date.HasValue;
        public ICommand ClickedCommand { get; }
        public ICommand DeleteCommand { get; }


        /// <summary>
        /// Date defaults to null and binds two-way, so a date picked or cleared inside the control
        /// flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime?), typeof(NullableDatePicker), null, BindingMode.TwoWay, propertyChanged: DatePropertyChanged);

        public DateTime? Date
        {
            get
            {
                return (DateTime?)GetValue(DateProperty);
            }
            set
            {
                SetValue(DateProperty, value);
            }
        }


        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(string), typeof(NullableDatePicker), "d", BindingMode.TwoWay, propertyChanged: FormatPropertyChanged);

        public string Format
        {
            get
            {
                return (string)GetValue(FormatProperty);
            }
            set
            {
                SetValue(FormatProperty, value);
            }
        }

        public static readonly BindableProperty PlaceholderTextProperty =
            BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(NullableDatePicker), "#Choose:", BindingMode.TwoWay, propertyChanged: PlaceholderTextPropertyChanged);

        public string PlaceholderText
        {
            get
            {
                return (string)GetValue(PlaceholderTextProperty);
            }
            set
            {
                SetValue(PlaceholderTextProperty, value);
            }
        }

        public NullableDatePicker()
        {
            InitializeComponent();
            // Starting a date sets it to today; if Date already equals today, no change callback
            // fires and nothing on screen changes.
            ClickedCommand = new Command(() =>
            {
                Date = DateTime.Today;
            });

            DeleteCommand = new Command(() =>
            {
                Date = null;
            });

            // This lets bindings inside the child content, such as those to the two commands,
            // resolve against this control's own properties.
            Content.BindingContext = this;
        }

        private static void DatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NullableDatePicker nullablePicked)
            {
                // A property-changed callback runs only when the value actually changes, so with
                // the default null it has not yet run when construction ends.
                if (newValue == null)
                {
                    nullablePicked.Picker.IsVisible = false;
                    nullablePicked.DeleteButton.IsVisible = false;
                    nullablePicked.PlaceholderLabel.IsVisible = true;
                }
                else
                {
                    nullablePicked.Picker.IsVisible = true;
                    nullablePicked.PlaceholderLabel.IsVisible = false;
                    // This also runs when the change came from the picker itself, and then it
                    // writes the same date back to the picker.
                    nullablePicked.Picker.Date = (DateTime)newValue;
                    nullablePicked.DeleteButton.IsVisible = true;
                }
            }
        }

        private static void PlaceholderTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NullableDatePicker nullablePicked)
            {
                nullablePicked.PlaceholderLabel.Text = (string)newValue;
            }
        }

        private static void FormatPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NullableDatePicker nullablePicked)
            {
                nullablePicked.Picker.Format = (string)newValue;
            }
        }


        private void Picker_DateSelected(object sender, DateChangedEventArgs e)
        {
            // Sends the user's pick through Date so the bound source and the visibility of the
            // child views update together.
            Date = e.NewDate;
        }
    }
}
