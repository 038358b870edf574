using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnumTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: an EnumNodeViewModel (Source, SelectedIndex, Value).
        /// </summary>
        public EnumTemplate()
        {
            InitializeComponent();
        }
    }
}
