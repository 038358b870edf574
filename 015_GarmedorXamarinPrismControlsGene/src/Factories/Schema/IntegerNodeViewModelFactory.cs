/*
 * Builds an integer node view model from a schema integer type. It passes a new validator and the
 * schema bounds to the constructor, then parses the default into the model.
 */
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema
{
    public class IntegerNodeViewModelFactory
    {
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;

        public IntegerNodeViewModelFactory(IFactory<IBasePropertyValidator> propertyValidatorFactory)
        {
            this.propertyValidatorFactory = propertyValidatorFactory;
        }

        public IntegerNodeViewModel Create(SchemaInteger type)
        {
            // Unlike the real-number factory, this one passes Minimum and Maximum to the
            // constructor as they are, with no conversion.
            var result = new IntegerNodeViewModel(propertyValidatorFactory.Create(), false, type.Minimum, type.Maximum);
            result.TryParseAcmpData((object)type.Default);

            return result;
        }
    }
}
