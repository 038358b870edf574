using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemoryTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a MemoryNodeViewModel (NumberValue and its unit from Sizes).
        /// </summary>
        public MemoryTemplate()
        {
            InitializeComponent();
        }
    }
}
