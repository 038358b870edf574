using System.ComponentModel;
using System.Globalization;
using Garmedor.Libraries.Schema.Types;
using Garmedor.Utility;
using Garmedor.Xamarin;
using Garmedor.Xamarin.Prism.ControlsGenerator.Factories.Schema;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Xunit;

namespace Garmedor.Tests.Controls
{
    /// <summary>
    /// The rules behind custom fields and forms: what a field's node view model reports as its error text.
    /// </summary>
    public class NodeViewModelTests
    {
        private static readonly IFactory<IBasePropertyValidator> Validators = new Factory<IBasePropertyValidator, BasePropertyValidator>();

        public NodeViewModelTests()
        {
            // Typed numbers are read in the UI culture.
            CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        }

        private static string ErrorOf(IDataErrorInfo node) => node["Value"];

        [Fact]
        public void A_mandatory_field_without_value_is_an_error_until_it_is_filled()
        {
            var node = new StringNodeViewModelFactory(Validators).Create(new SchemaString());
            node.Require();

            Assert.Equal("required", ErrorOf(node));
            Assert.False(node.Valid);

            node.Value = "PC-042";
            Assert.Null(ErrorOf(node));
            Assert.True(node.Valid);
        }

        [Fact]
        public void A_number_out_of_its_range_names_the_range_and_the_value()
        {
            var node = new IntegerNodeViewModelFactory(Validators).Create(new SchemaInteger { Minimum = 0, Maximum = 10 });

            node.NumberValue = "42";
            Assert.Equal("Value should be between 0 and 10. Current value: 42", ErrorOf(node));
            CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("de");
            Assert.Equal("Wert sollte zwischen 0 und 10 liegen. Aktueller Wert: 42", ErrorOf(node));

            node.NumberValue = "7";
            Assert.Null(ErrorOf(node));
            Assert.Equal(7, node.Value);
        }

        [Fact]
        public void Letters_typed_into_a_number_are_refused_and_the_last_number_is_kept()
        {
            var node = new IntegerNodeViewModel(Validators.Create(), false, 0, 10);
            node.NumberValue = "5";

            node.NumberValue = "5a";

            Assert.Equal("Not a valid value", ErrorOf(node));
            Assert.Equal("5", node.NumberValue);
        }

        [Fact]
        public void An_invalid_ip_address_is_an_error_and_the_server_form_is_read()
        {
            var node = new IpAddressV4NodeViewModel(Validators.Create(), false);

            node.Value = "192.168.1.300";
            Assert.Equal("The IP address entered is invalid.", ErrorOf(node));

            Assert.True(node.TryParseAcmpData("192168001010"));
            Assert.Equal("192.168.1.10", node.Value);
            Assert.Null(ErrorOf(node));
        }

        [Fact]
        public void A_currency_value_is_rounded_to_cents_and_no_value_is_out_of_range()
        {
            var node = new CurrencyNodeViewModel("EUR", Validators.Create(), false, 0m, 1000m);
            Assert.Equal("Value should be between 0 and 1000. Current value: ", ErrorOf(node));

            node.NumberValue = "12.345";

            Assert.Equal(12.34m, node.Value);
            Assert.Null(ErrorOf(node));
        }
    }
}
