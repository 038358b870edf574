/*
 * Builds a time node view model from a schema time-span type. It takes a new validator from the
 * injected factory, then seeds the model with the schema's default value.
 */
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;


namespace Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema
{
    public class TimeNodeViewModelFactory
    {
        private readonly IFactory<IBasePropertyValidator> propertyValidatorFactory;

        public TimeNodeViewModelFactory(IFactory<IBasePropertyValidator> propertyValidatorFactory)
        {
            this.propertyValidatorFactory = propertyValidatorFactory;
        }

        public TimeNodeViewModel Create(SchemaTimeSpan type)
        {
            var result = new TimeNodeViewModel(propertyValidatorFactory.Create(), false);
            // The cast to object sends the default through the object overload of
            // TryParseAcmpData, as in the other non-string factories.
            result.TryParseAcmpData((object)type.Default);

            return result;
        }
    }
}
