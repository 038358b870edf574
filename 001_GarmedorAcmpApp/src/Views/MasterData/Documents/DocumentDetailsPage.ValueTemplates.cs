/*
 * Two item templates share one factory, so each displayed value becomes a label padded on the
 * right and styled by the "LabelValue" resource.
 */
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Views.MasterData.Documents
{
  public partial class DocumentDetailsPage : TabbedPage
  {
    private readonly DataTemplate firstValueTemplate = new DataTemplate(CreateValueLabel);

    private readonly DataTemplate secondValueTemplate = new DataTemplate(CreateValueLabel);

    private static object CreateValueLabel()
    {
      var label = new Label { Padding = new Thickness(0, 0, 10, 0) };
      label.SetDynamicResource(VisualElement.StyleProperty, "LabelValue");
      // A path-less binding shows the item itself, so each bound string appears unchanged.
      label.SetBinding(Label.TextProperty, new Binding());
      return label;
    }
  }
}
