/*
 * Builds a boolean node view model from a schema boolean type. It takes a new validator from the
 * injected factory, then seeds the model with the schema's default value.
 */
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema
{
    public class BoolNodeViewModelFactory
    {
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;

        public BoolNodeViewModelFactory(IFactory<IBasePropertyValidator> propertyValidatorFactory)
        {
            this.propertyValidatorFactory = propertyValidatorFactory;
        }

        public BoolNodeViewModel Create(SchemaBoolean type)
        {
            var result = new BoolNodeViewModel(propertyValidatorFactory.Create(), false);
            // The cast to object sends the default through the object overload of
            // TryParseAcmpData, not the string one.
            result.TryParseAcmpData((object)type.Default);

            return result;
        }
    }
}
