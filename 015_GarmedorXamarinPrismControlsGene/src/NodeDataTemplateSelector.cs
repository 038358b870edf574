/*
 * Xamarin.Forms template selector that maps each node view model to its view template by the
 * model's runtime type. Every template is created once per selector, and the same instance is
 * returned for every item of that type, so a list reuses one template per node kind. Integer and
 * floating-point nodes share the number template. Items of any other type get null.
 */
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.Templates;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Xamarin.Forms;


namespace Garmedor.Xamarin.Prism.ControlsGenerator
{
    public class NodeDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// These fields are built when the selector is constructed. A new node kind needs both a
        /// field here and a case below.
        /// </summary>
        private readonly DataTemplate boolTemplate = new BoolTemplate();
        private readonly DataTemplate currencyTemplate = new CurrencyTemplate();
        private readonly DataTemplate dateTemplate = new DateTemplate();
        private readonly DataTemplate dateTimeTemplate = new DateTimeTemplate();
        private readonly DataTemplate enumTemplate = new EnumTemplate();
        private readonly DataTemplate hyperlinkTemplate = new HyperlinkTemplate();
        private readonly DataTemplate ipAddressV4Template = new IpAddressV4Template();
        private readonly DataTemplate ipAddressV6Template = new IpAddressV6Template();
        private readonly DataTemplate memoryTemplate = new MemoryTemplate();
        private readonly DataTemplate numberTemplate = new NumberTemplate();
        private readonly DataTemplate stringTemplate = new StringTemplate();
        private readonly DataTemplate timeTemplate = new TimeTemplate();
        private readonly DataTemplate memoTemplate = new MemoTemplate();
        private readonly DataTemplate editableTemplate = new EditableEnumTemplate();
        private readonly DataTemplate objectTemplate = new ObjectTemplate();

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Cases are tested top to bottom and the first matching type wins. If a listed view
            // model derived from one listed above it, the earlier template would be chosen, so
            // more specific types must come first.
            switch (item)
            {
                case BoolNodeViewModel _: return boolTemplate;
                case CurrencyNodeViewModel _: return currencyTemplate;
                case DateNodeViewModel _: return dateTemplate;
                case DateTimeNodeViewModel _: return dateTimeTemplate;
                case EnumNodeViewModel _: return enumTemplate;
                case HyperlinkNodeViewModel _: return hyperlinkTemplate;
                case IpAddressV4NodeViewModel _: return ipAddressV4Template;
                case IpAddressV6NodeViewModel _: return ipAddressV6Template;
                case MemoryNodeViewModel _: return memoryTemplate;
                case IntegerNodeViewModel _: return numberTemplate;
                case FloatingPointNodeViewModel _: return numberTemplate;
                case StringNodeViewModel _: return stringTemplate;
                case TimeNodeViewModel _: return timeTemplate;
                case MemoNodeViewModel _: return memoTemplate;
                case EditableEnumNodeViewModel _: return editableTemplate;
                case ObjectNodeViewModel _: return objectTemplate;
                // Null means no template for unrecognized items. This includes a null item, since
                // no type pattern matches null.
                default: return null;
            }
        }
    }
}
