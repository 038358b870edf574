using Garmedor.Xamarin.Behavior;
using Garmedor.Xamarin.Converters;

using XF.Material.Forms.UI;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditableEnumTemplate : DataTemplate
	{
      /// <summary>
      /// Bound item must expose IsEditable, Source, SelectedIndex and Value.
      /// </summary>
      public EditableEnumTemplate()
		{
			InitializeComponent();
		}
	 }
}
