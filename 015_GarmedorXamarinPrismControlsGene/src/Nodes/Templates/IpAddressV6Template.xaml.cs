using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IpAddressV6Template : DataTemplate
    {
        /// <summary>
        /// Bound item: an IpAddressV6NodeViewModel (Value, the scan command).
        /// </summary>
        public IpAddressV6Template()
        {
            InitializeComponent();
        }
    }
}
