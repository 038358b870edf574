/*
 * Builds a string node view model from a schema string type. It takes a new validator from the
 * injected factory, then seeds the model with the schema's default text.
 */
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema
{
    public class StringNodeViewModelFactory
    {
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;

        public StringNodeViewModelFactory(IFactory<IBasePropertyValidator> propertyValidatorFactory)
        {
            this.propertyValidatorFactory = propertyValidatorFactory;
        }

        public StringNodeViewModel Create(SchemaString type)
        {
            var result = new StringNodeViewModel(int.MaxValue, propertyValidatorFactory.Create(), false, null);
            // Default is passed without an object cast, so overload resolution picks by its
            // declared type, unlike the other factories.
            result.TryParseAcmpData(type.Default);

            return result;
        }
    }
}
