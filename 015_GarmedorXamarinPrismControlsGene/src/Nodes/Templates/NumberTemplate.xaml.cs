using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NumberTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: an IntegerNodeViewModel or FloatingPointNodeViewModel (NumberValue, NameWithRange).
        /// </summary>
        public NumberTemplate()
        {
            InitializeComponent();
        }
    }
}
