using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ObjectTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: an ObjectNodeViewModel; a tap on its name raises Tapped (TappedCommand).
        /// </summary>
        public ObjectTemplate()
        {
            InitializeComponent();
        }
    }
}
