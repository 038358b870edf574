/*
 * Defines a Xamarin.Forms data template whose content is declared in the paired XAML and compiled
 * at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Garmedor.Logging;
using Garmedor.Xamarin;
using Garmedor.Utility;

using Prism.Navigation;


namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketCommentItemTemplate: DataTemplate
    {
        public TicketCommentItemTemplate()
        {
            // Builds the template's content from its XAML markup.
            InitializeComponent();
        }

    }
}
