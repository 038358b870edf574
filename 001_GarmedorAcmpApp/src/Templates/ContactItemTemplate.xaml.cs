/*
 * Data template whose layout comes from compiled XAML, which each constructor call loads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContactItemTemplate : DataTemplate
	{
		public ContactItemTemplate ()
		{
			InitializeComponent ();
        }
	}
}
