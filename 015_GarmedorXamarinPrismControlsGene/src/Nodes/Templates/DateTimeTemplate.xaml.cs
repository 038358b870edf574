using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateTimeTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a DateTimeNodeViewModel (Date, Time, ChooseText, IsSet, StringValue).
        /// </summary>
        public DateTimeTemplate()
        {
            InitializeComponent();
        }
    }
}
