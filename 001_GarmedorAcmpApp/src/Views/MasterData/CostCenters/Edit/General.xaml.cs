/*
 * Code-behind for a XAML view compiled at build time; its constructor only builds the
 * markup-defined interface.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms.Internals;

namespace Garmedor.Acmp.App.Views.MasterData.CostCenters.Edit
{
	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class General
	{	
		
		public General ()
		{
			// Builds the elements declared in this class's XAML markup; without it the view stays
			// empty.
			InitializeComponent ();
		}
	}
}
