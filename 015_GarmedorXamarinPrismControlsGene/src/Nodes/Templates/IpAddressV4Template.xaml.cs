using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IpAddressV4Template : DataTemplate
    {
        /// <summary>
        /// Bound item: an IpAddressV4NodeViewModel; the input is masked as an IPv4 address.
        /// </summary>
        public IpAddressV4Template()
        {
            InitializeComponent();
        }
    }
}
