using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a TimeNodeViewModel (Value, TimeValue).
        /// </summary>
        public TimeTemplate()
        {
            InitializeComponent();
        }
    }
}
