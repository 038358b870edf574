using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoolTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a BoolNodeViewModel (Value, Name, EnableInput, OptionalInput, IsEditable).
        /// </summary>
        public BoolTemplate()
        {
            InitializeComponent();
        }
    }
}
