using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HyperlinkTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a HyperlinkNodeViewModel; a tap on the shown link opens it (OpenLinkCommand).
        /// </summary>
        public HyperlinkTemplate()
        {
            InitializeComponent();
        }
    }
}
