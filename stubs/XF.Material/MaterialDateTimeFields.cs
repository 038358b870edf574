// Stands in for XF.Material's MaterialDateField and MaterialTimeField as plain Xamarin.Forms views: a
// DatePicker/TimePicker for a value that may be empty, with a clear button when ClearIconIsVisible.
using System;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    public class MaterialDateField : MaterialInputView
    {
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime?), typeof(MaterialDateField), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => { if (n is DateTime date) ((MaterialDateField)b).picker.Date = date; });
        public static readonly BindableProperty ClearIconIsVisibleProperty = BindableProperty.Create(nameof(ClearIconIsVisible), typeof(bool), typeof(MaterialDateField), false);

        private readonly DatePicker picker = new DatePicker { HorizontalOptions = LayoutOptions.FillAndExpand };

        public MaterialDateField()
        {
            // Only a date picked is written back, not the bound value's day that the picker shows.
            picker.DateSelected += (s, e) => { if (Date?.Date != e.NewDate) Date = e.NewDate; };
            var clear = new Button { Text = "clear", Command = new Command(() => Date = null) };
            clear.SetBinding(IsVisibleProperty, Bind(nameof(ClearIconIsVisible)));
            SetInput(picker, clear);
        }

        public DateTime? Date { get => (DateTime?)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        public bool ClearIconIsVisible { get => (bool)GetValue(ClearIconIsVisibleProperty); set => SetValue(ClearIconIsVisibleProperty, value); }
    }

    public class MaterialTimeField : MaterialInputView
    {
        public static readonly BindableProperty TimeProperty = BindableProperty.Create(nameof(Time), typeof(TimeSpan?), typeof(MaterialTimeField), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => { if (n is TimeSpan time) ((MaterialTimeField)b).picker.Time = time; });
        public static readonly BindableProperty ClearIconIsVisibleProperty = BindableProperty.Create(nameof(ClearIconIsVisible), typeof(bool), typeof(MaterialTimeField), false);

        private readonly TimePicker picker = new TimePicker { HorizontalOptions = LayoutOptions.FillAndExpand };

        public MaterialTimeField()
        {
            picker.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
                    Time = picker.Time;
            };
            var clear = new Button { Text = "clear", Command = new Command(() => Time = null) };
            clear.SetBinding(IsVisibleProperty, Bind(nameof(ClearIconIsVisible)));
            SetInput(picker, clear);
        }

        public TimeSpan? Time { get => (TimeSpan?)GetValue(TimeProperty); set => SetValue(TimeProperty, value); }
        public bool ClearIconIsVisible { get => (bool)GetValue(ClearIconIsVisibleProperty); set => SetValue(ClearIconIsVisibleProperty, value); }
    }
}
