using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StringTemplate : DataTemplate
    {
        /// <summary>
        /// Bound item: a StringNodeViewModel (Value, NameWithRange, MaxLength, the scan command).
        /// </summary>
        public StringTemplate()
        {
            InitializeComponent();
        }
    }
}
