/*
 * Lets outer code resize this ticket box's expander by exposing a call to the expander's size
 * update as a bindable command.
 */
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketOverviewBox : ContentView
    {
        /// <summary>
        /// With OneWayToSource binding and a default value creator, the control builds a Command
        /// around Expander.ForceUpdateSize and sends it out to the bound source, so a view model
        /// can invoke it when the expander's size should be updated.
        /// </summary>
        public static readonly BindableProperty ForceUpdateSizeCommandProperty = BindableProperty.Create(
            "ForceUpdateSizeCommand",
            typeof(ICommand),
            typeof(TicketOverviewBox),
            null,
            BindingMode.OneWayToSource,
            null,
            null,
            null,
            null,
            bindable => new Command(((TicketOverviewBox)bindable).Expander.ForceUpdateSize));

        public ICommand ForceUpdateSizeCommand
        {
            get => (ICommand)GetValue(ForceUpdateSizeCommandProperty);
            set => SetValue(ForceUpdateSizeCommandProperty, value);
        }

        public TicketOverviewBox() => InitializeComponent();
    }
}
