/*
 * Builds a date-time node view model from a schema date-time type. It takes a new validator from
 * the injected factory, then seeds the model with the schema's default value.
 */
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema
{
    public class DateTimeNodeViewModelFactory
    {
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;

        public DateTimeNodeViewModelFactory(IFactory<IBasePropertyValidator> propertyValidatorFactory)
        {
            this.propertyValidatorFactory = propertyValidatorFactory;
        }

        public DateTimeNodeViewModel Create(SchemaDateTime type)
        {
            // Each call asks the injected factory for a separate validator, so a new view model
            // shares no validator with earlier ones.
            var result = new DateTimeNodeViewModel(propertyValidatorFactory.Create(), false);
            result.TryParseAcmpData((object)type.Default);

            return result;
        }
    }
}
