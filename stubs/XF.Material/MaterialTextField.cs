// Stands in for XF.Material's MaterialTextField and MaterialTextFieldInputType as a plain Xamarin.Forms view:
// text types are an Entry, choice types a Picker over Choices, tap types a Button running TapCommand; a
// trailing icon is a button running TrailingIconCommand.
using System;
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    public enum MaterialTextFieldInputType
    {
        Default,
        Email,
        Numeric,
        Telephone,
        Password,
        Choice,
        SingleImmediateChoice,
        Select,
        Dropdown,
        CommandChoice,
        Command,
        Custom
    }

    public class MaterialTextField : MaterialInputView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MaterialTextField), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((MaterialTextField)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)o, (string)n)));
        public static readonly BindableProperty InputTypeProperty = BindableProperty.Create(nameof(InputType), typeof(MaterialTextFieldInputType), typeof(MaterialTextField), MaterialTextFieldInputType.Default,
            propertyChanged: (b, o, n) => ((MaterialTextField)b).Build());
        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(MaterialTextField), ReturnType.Default);
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(MaterialTextField), int.MaxValue);
        // A new list of choices resets the picker's selection; the chosen value is kept as it is.
        public static readonly BindableProperty ChoicesProperty = BindableProperty.Create(nameof(Choices), typeof(IList), typeof(MaterialTextField),
            propertyChanging: (b, o, n) => ((MaterialTextField)b).keptChoice = ((MaterialTextField)b).SelectedChoice,
            propertyChanged: (b, o, n) => ((MaterialTextField)b).SelectedChoice = ((MaterialTextField)b).keptChoice);
        public static readonly BindableProperty SelectedChoiceProperty = BindableProperty.Create(nameof(SelectedChoice), typeof(object), typeof(MaterialTextField), null, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(MaterialTextField), -1, BindingMode.TwoWay);
        public static readonly BindableProperty ChoicesTitleProperty = BindableProperty.Create(nameof(ChoicesTitle), typeof(string), typeof(MaterialTextField));
        public static readonly BindableProperty ChoicesCancelTextProperty = BindableProperty.Create(nameof(ChoicesCancelText), typeof(string), typeof(MaterialTextField));
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(MaterialTextField));
        public static readonly BindableProperty TapCommandParameterProperty = BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(MaterialTextField));
        public static readonly BindableProperty FocusCommandProperty = BindableProperty.Create(nameof(FocusCommand), typeof(ICommand), typeof(MaterialTextField));
        public static readonly BindableProperty TrailingIconProperty = BindableProperty.Create(nameof(TrailingIcon), typeof(string), typeof(MaterialTextField));
        public static readonly BindableProperty TrailingIconCommandProperty = BindableProperty.Create(nameof(TrailingIconCommand), typeof(ICommand), typeof(MaterialTextField));
        public static readonly BindableProperty TrailingIconCommandParameterProperty = BindableProperty.Create(nameof(TrailingIconCommandParameter), typeof(object), typeof(MaterialTextField));
        public static readonly BindableProperty TrailingIconTintColorProperty = BindableProperty.Create(nameof(TrailingIconTintColor), typeof(Color), typeof(MaterialTextField), Color.Default);

        private BindingBase choicesBindingName;
        private object keptChoice;

        public MaterialTextField()
        {
            Build();
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public MaterialTextFieldInputType InputType { get => (MaterialTextFieldInputType)GetValue(InputTypeProperty); set => SetValue(InputTypeProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public IList Choices { get => (IList)GetValue(ChoicesProperty); set => SetValue(ChoicesProperty, value); }
        public object SelectedChoice { get => GetValue(SelectedChoiceProperty); set => SetValue(SelectedChoiceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public string ChoicesTitle { get => (string)GetValue(ChoicesTitleProperty); set => SetValue(ChoicesTitleProperty, value); }
        public string ChoicesCancelText { get => (string)GetValue(ChoicesCancelTextProperty); set => SetValue(ChoicesCancelTextProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }
        public object TapCommandParameter { get => GetValue(TapCommandParameterProperty); set => SetValue(TapCommandParameterProperty, value); }
        public ICommand FocusCommand { get => (ICommand)GetValue(FocusCommandProperty); set => SetValue(FocusCommandProperty, value); }
        public string TrailingIcon { get => (string)GetValue(TrailingIconProperty); set => SetValue(TrailingIconProperty, value); }
        public ICommand TrailingIconCommand { get => (ICommand)GetValue(TrailingIconCommandProperty); set => SetValue(TrailingIconCommandProperty, value); }
        public object TrailingIconCommandParameter { get => GetValue(TrailingIconCommandParameterProperty); set => SetValue(TrailingIconCommandParameterProperty, value); }
        public Color TrailingIconTintColor { get => (Color)GetValue(TrailingIconTintColorProperty); set => SetValue(TrailingIconTintColorProperty, value); }

        /// <summary>
        /// The binding that gives the text shown for each choice (like Picker.ItemDisplayBinding).
        /// </summary>
        public BindingBase ChoicesBindingName
        {
            get => choicesBindingName;
            set { choicesBindingName = value; Build(); }
        }

        /// <summary>
        /// FocusCommand gets whether the field now has the focus.
        /// </summary>
        private void RunFocusCommand(bool focused)
        {
            if (FocusCommand?.CanExecute(focused) == true)
                FocusCommand.Execute(focused);
        }

        private void Build()
        {
            View input;
            switch (InputType)
            {
                case MaterialTextFieldInputType.Choice:
                case MaterialTextFieldInputType.SingleImmediateChoice:
                case MaterialTextFieldInputType.Dropdown:
                    var picker = new Picker { ItemDisplayBinding = ChoicesBindingName, HorizontalOptions = LayoutOptions.FillAndExpand };
                    picker.SetBinding(Picker.TitleProperty, Bind(nameof(ChoicesTitle)));
                    picker.SetBinding(Picker.ItemsSourceProperty, Bind(nameof(Choices)));
                    picker.SetBinding(Picker.SelectedItemProperty, Bind(nameof(SelectedChoice), BindingMode.TwoWay));
                    picker.SetBinding(Picker.SelectedIndexProperty, Bind(nameof(SelectedIndex), BindingMode.TwoWay));
                    input = picker;
                    break;
                case MaterialTextFieldInputType.CommandChoice:
                case MaterialTextFieldInputType.Select:
                case MaterialTextFieldInputType.Command:
                case MaterialTextFieldInputType.Custom:
                    var button = new Button { HorizontalOptions = LayoutOptions.FillAndExpand };
                    button.SetBinding(Button.TextProperty, Bind(nameof(Text)));
                    button.SetBinding(Button.CommandProperty, Bind(nameof(TapCommand)));
                    button.SetBinding(Button.CommandParameterProperty, Bind(nameof(TapCommandParameter)));
                    input = button;
                    break;
                default:
                    var entry = new Entry
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        IsPassword = InputType == MaterialTextFieldInputType.Password,
                        Keyboard = InputType == MaterialTextFieldInputType.Email ? Keyboard.Email
                            : InputType == MaterialTextFieldInputType.Numeric ? Keyboard.Numeric
                            : InputType == MaterialTextFieldInputType.Telephone ? Keyboard.Telephone : Keyboard.Default
                    };
                    entry.SetBinding(Entry.TextProperty, Bind(nameof(Text), BindingMode.TwoWay));
                    entry.SetBinding(Entry.PlaceholderProperty, Bind(nameof(Placeholder)));
                    entry.SetBinding(Entry.ReturnTypeProperty, Bind(nameof(ReturnType)));
                    entry.SetBinding(InputView.MaxLengthProperty, Bind(nameof(MaxLength)));
                    entry.Focused += (s, e) => RunFocusCommand(true);
                    entry.Unfocused += (s, e) => RunFocusCommand(false);
                    input = entry;
                    break;
            }

            SetInput(input, TrailingIconButton(nameof(TrailingIcon), nameof(TrailingIconCommand), nameof(TrailingIconCommandParameter)));
        }
    }
}
