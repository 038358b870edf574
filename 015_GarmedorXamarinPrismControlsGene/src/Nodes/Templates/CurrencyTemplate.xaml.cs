using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurrencyTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a CurrencyNodeViewModel (NumberValue, NameWithRange, Currency).
        /// </summary>
        public CurrencyTemplate()
        {
            InitializeComponent();
        }
    }
}
