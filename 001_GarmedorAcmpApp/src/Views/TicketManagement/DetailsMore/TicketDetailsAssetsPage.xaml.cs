/*
 * Code-behind that only builds this page from its XAML, which is compiled at build time.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.DetailsMore
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailsAssetsPage
    {
        public TicketDetailsAssetsPage()
        {
            // Creates the elements declared in the XAML; they cannot be used before this call.
            InitializeComponent();
        }
    }
}
