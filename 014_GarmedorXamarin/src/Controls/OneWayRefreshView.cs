using System.Windows.Input;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Controls
{
    /// <inheritdoc />
    /// <summary>
    /// An alternate implementation of the RefreshView that will not change the IsRefreshing property when binding. This is useful for tasks that cannot be cancelled
    /// </summary>
    public class OneWayRefreshView : RefreshView
    {
        public static readonly BindableProperty IsRefreshingOneWayProperty = BindableProperty.Create(nameof(IsRefreshingOneWayProperty), typeof(bool), typeof(OneWayRefreshView), false, BindingMode.OneWay, null, OnIsRefreshingPropertyChanged, null, OnIsRefreshingPropertyCoerced);

        /// <summary>
        /// This implmentation disables the command while setting the IsRefreshing
        /// </summary>
        private static void OnIsRefreshingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Setting IsRefreshing while a Command is attached would run that command, so the
            // command is detached for the assignment and then restored. User pulls still fire it.
            bool value = (bool)newValue;
            if (bindable is OneWayRefreshView refreshView)
            {
                ICommand command = refreshView.Command;
                refreshView.Command = null;
                refreshView.IsRefreshing = value;
                refreshView.Command = command;
            }
        }

        public bool IsRefreshingOneWay
        {
            get => (bool) GetValue(IsRefreshingOneWayProperty);
            set => SetValue(IsRefreshingOneWayProperty, value);
        }

        /// <summary>
        /// A false value always passes. True becomes false when the view is disabled or the command
        /// refuses CommandParameter. With no command, true is kept.
        /// </summary>
        private static object OnIsRefreshingPropertyCoerced(BindableObject bindable, object value)
        {
            var refreshView = (RefreshView)bindable;

            if (!(bool)value)
            {
                return value;
            }

            if (!refreshView.IsEnabled)
            {
                return false;
            }

            if (refreshView.Command == null)
            {
                return value;
            }

            if (!refreshView.Command.CanExecute(refreshView.CommandParameter))
            {
                return false;
            }

            return value;
        }
    }
}
