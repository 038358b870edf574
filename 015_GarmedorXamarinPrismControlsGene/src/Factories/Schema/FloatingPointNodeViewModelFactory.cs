/*
 * Builds a floating-point node view model from a schema real-number type. Its schema bounds become
 * the model's limits, and the schema default is then parsed into it.
 */
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema
{
    public class FloatingPointNodeViewModelFactory
    {
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;

        public FloatingPointNodeViewModelFactory(IFactory<IBasePropertyValidator> propertyValidatorFactory)
        {
            this.propertyValidatorFactory = propertyValidatorFactory;
        }

        public FloatingPointNodeViewModel Create(SchemaRealNumber type)
        {
            // Minimum and Maximum are converted to double for the constructor, while the leading 6
            // and the false flag are fixed for every schema passed in.
            var result = new FloatingPointNodeViewModel(6, propertyValidatorFactory.Create(), false, (double)type.Minimum, (double)type.Maximum);
            result.TryParseAcmpData((object)type.Default);

            return result;
        }
    }
}
