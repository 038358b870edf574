using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemoTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a MemoNodeViewModel; a tap opens its editor prompt (EditorTapped).
        /// </summary>
        public MemoTemplate()
        {
            InitializeComponent();
        }
    }
}
