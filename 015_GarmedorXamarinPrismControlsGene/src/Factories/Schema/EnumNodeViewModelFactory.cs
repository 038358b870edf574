using System.Linq;
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema
{
    public class EnumNodeViewModelFactory
    {
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;

        public EnumNodeViewModelFactory(IFactory<IBasePropertyValidator> propertyValidatorFactory)
        {
            this.propertyValidatorFactory = propertyValidatorFactory;
        }

        public EnumNodeViewModel Create(SchemaEnum type)
        {
            // Choices are ordered by their numeric value; the default key is looked up by value,
            // not by list position. Example: values 0, 5, 9 give Default 5 the second key.
            var enumValues = type.AllowedValues.OrderBy(x => x.Value).Select(x => x.Key).ToList();

            var result = new EnumNodeViewModel(enumValues, propertyValidatorFactory.Create(), false);
            // The key whose value equals the default is chosen; none when no value equals it.
            result.TryParseAcmpData(type.AllowedValues.FirstOrDefault(x => x.Value == type.Default).Key);

            return result;
        }
    }
}
