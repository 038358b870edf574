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
            // Choices are ordered by their numeric value, so list position matches the enum's
            // value only when values run 0, 1, 2 without gaps. Example: values 0, 1, 2 give
            // Default 2 the third key.
            var enumValues = type.AllowedValues.OrderBy(x => x.Value).Select(x => x.Key).ToList();

            var result = new EnumNodeViewModel(enumValues, propertyValidatorFactory.Create(), false);
            // Indexing throws when the default's value is at or past the number of choices.
            result.TryParseAcmpData(enumValues[(int)type.Default]);

            return result;
        }
    }
}
