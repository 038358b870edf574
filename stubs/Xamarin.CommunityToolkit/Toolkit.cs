// Stands in for Xamarin.CommunityToolkit (Expander, InvertedBoolConverter, TouchEffect, AsyncCommand) with plain
// Xamarin.Forms: the expander shows its content below its header while expanded and a tap on the header
// toggles it; a TouchEffect command runs when the view is tapped.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class Expander : StackLayout
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Expander)b).Arrange());
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander),
            propertyChanged: (b, o, n) => ((Expander)b).Arrange());
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander),
            propertyChanged: (b, o, n) => ((Expander)b).Arrange());

        private readonly TapGestureRecognizer headerTap;

        public Expander()
        {
            Spacing = 0;
            headerTap = new TapGestureRecognizer { Command = new Command(() => IsExpanded = !IsExpanded) };
        }

        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public View Header { get => (View)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        public void ForceUpdateSize() => ForceLayout();

        private void Arrange()
        {
            Children.Clear();
            if (Header != null)
            {
                if (!Header.GestureRecognizers.Contains(headerTap))
                    Header.GestureRecognizers.Add(headerTap);
                Children.Add(Header);
            }
            if (Content != null && IsExpanded)
                Children.Add(Content);
        }
    }
}

namespace Xamarin.CommunityToolkit.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }
}

namespace Xamarin.CommunityToolkit.Effects
{
    public static class TouchEffect
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null,
            propertyChanged: (b, o, n) =>
            {
                if (b is View view)
                {
                    foreach (var old in view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(t => o != null && t.Command == o).ToList())
                        view.GestureRecognizers.Remove(old);
                    if (n != null)
                        view.GestureRecognizers.Add(new TapGestureRecognizer { Command = (ICommand)n });
                }
            });

        public static readonly BindableProperty NativeAnimationProperty = BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static ICommand GetCommand(BindableObject view) => (ICommand)view.GetValue(CommandProperty);
        public static void SetCommand(BindableObject view, ICommand value) => view.SetValue(CommandProperty, value);
        public static bool GetNativeAnimation(BindableObject view) => (bool)view.GetValue(NativeAnimationProperty);
        public static void SetNativeAnimation(BindableObject view, bool value) => view.SetValue(NativeAnimationProperty, value);
    }
}

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();
    }

    public class AsyncCommand : IAsyncCommand
    {
        private readonly Func<Task> execute;

        public AsyncCommand(Func<Task> execute) => this.execute = execute;

        public event EventHandler CanExecuteChanged;

        public Task ExecuteAsync() => execute();

        public bool CanExecute(object parameter) => true;

        public async void Execute(object parameter) => await ExecuteAsync();
    }
}
