using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a DateNodeViewModel (Value, PlaceholderText, StringValue).
        /// </summary>
        public DateTemplate()
        {
            InitializeComponent();
        }
    }
}
