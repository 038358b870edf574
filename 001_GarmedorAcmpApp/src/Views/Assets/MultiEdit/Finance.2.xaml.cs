/*
 * Builds a finance editor for editing several assets at once, entirely in code: a busy indicator
 * sits above a scrolling column of rows. Each row pairs a checkbox with an editor. The checkbox
 * and the editor's IsEnabled both bind to the same "Is...Active" flag, so an editor can only be
 * changed while its row is ticked. Every binding resolves against the inherited BindingContext.
 * Converters are created once, registered in Resources and also passed directly to the factory
 * helpers.
 */
using Garmedor.Acmp.App.Converter;
using Garmedor.Acmp.App.Extensions.Markup.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;
using StringToDoubleConverter = Garmedor.Acmp.App.Converter.FloatingPoint.StringToDoubleConverter;

namespace Garmedor.Acmp.App.Views.Assets.MultiEdit
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Finance : ContentView
	{
		/// <summary>
		/// The only editor held in a field; every other editor stays a local inside the layout
		/// tree.
		/// </summary>
		private MaterialDateField WarrantyUntil;

		public Finance ()
		{
			InitializeComponent ();
		}

		private void InitializeComponent ()
		{
			// One converter instance is shared per kind: stringToDoubleConverter serves five
			// numeric fields and stringToShortConverter serves three.
			var stringToDoubleConverter = new StringToDoubleConverter ();
			var stringToShortConverter = new StringToShortConverter ();
			var acquisitionKindToStringConverter = new AcquisitionKindToStringConverter ();
			var responseTimeKindToStringConverter = new ResponseTimeKindToStringConverter ();
			// ResourceDictionary.Add throws on a duplicate key, so this setup must run only once
			// per instance.
			Resources.Add ("StringToDoubleConverter", stringToDoubleConverter);
			Resources.Add ("StringToShortConverter", stringToShortConverter);
			Resources.Add ("DateTimeConverter", new DateTimeConverter ());
			Resources.Add ("AcquisitionKindToStringConverter", acquisitionKindToStringConverter);
			Resources.Add ("ResponseTimeKindToStringConverter", responseTimeKindToStringConverter);

			var activityIndicator = new ActivityIndicator { Margin = new Thickness (0, 10, 0, 0) };
			// IsRunning and IsVisible share one path, so the idle indicator also drops out of the
			// layout.
			activityIndicator.SetBinding (ActivityIndicator.IsRunningProperty, "ActivityState.IsBusy");
			activityIndicator.SetBinding (VisualElement.IsVisibleProperty, "ActivityState.IsBusy");
			// A dynamic resource, so the colour follows later changes to that resource key, such
			// as a theme switch.
			activityIndicator.SetDynamicResource (ActivityIndicator.ColorProperty, "Material.Color.OnBackground");

			// Built before the row list so it can be kept in the field and given a StyleId; its
			// row is added in order below.
			WarrantyUntil = CreateDateField ("Item.Finance.WarrantyUntil", "IsWarrantyUntilActive", "WarrantyUntil");
			WarrantyUntil.StyleId = "WarrantyUntil";

			var fields = new StackLayout { Padding = new Thickness (15), Spacing = 20 };
			fields.Children.Add (CreateRow ("IsDateOfPurchaseActive",
				CreateDateField ("Item.Finance.PurchaseDate", "IsDateOfPurchaseActive", "PurchaseDate")));
			fields.Children.Add (CreateRow ("IsPriceActive",
				CreateNumericField ("AssetViewModel.Price", stringToDoubleConverter, "IsPriceActive", "Price")));
			fields.Children.Add (CreateRow ("IsDepreciationPeriodActive",
				CreateNumericField ("AssetViewModel.DepreciationPeriod", stringToShortConverter, "IsDepreciationPeriodActive", "DepreciationPeriodMonth")));
			fields.Children.Add (CreateRow ("IsAcquisitionKindsActive",
				CreateChoiceField ("AcquisitionKinds", acquisitionKindToStringConverter, "KindOfAcquisition", LayoutOptions.FillAndExpand, "IsAcquisitionKindsActive", "Item.Finance.AcquisitionKind")));
			fields.Children.Add (CreateRow ("IsAdditionalCostsActive",
				CreateNumericField ("AssetViewModel.AdditionalCosts", stringToDoubleConverter, "IsAdditionalCostsActive", "AdditionalCosts")));
			fields.Children.Add (CreateRow ("IsRecoveryValueActive",
				CreateNumericField ("AssetViewModel.RecoveryValue", stringToDoubleConverter, "IsRecoveryValueActive", "RecoveryValue")));
			fields.Children.Add (CreateRow ("IsRateActive",
				CreateNumericField ("AssetViewModel.Rate", stringToDoubleConverter, "IsRateActive", "Rate")));
			fields.Children.Add (CreateRow ("IsDurationActive",
				CreateNumericField ("AssetViewModel.Duration", stringToShortConverter, "IsDurationActive", "DurationMonth")));
			fields.Children.Add (CreateRow ("IsWarrantyUntilActive", WarrantyUntil));
			fields.Children.Add (CreateRow ("IsExtensionCostActive",
				CreateNumericField ("AssetViewModel.ExtensionCost", stringToDoubleConverter, "IsExtensionCostActive", "ExtensionCost")));

			// The response time value and its unit share one horizontal line. Each gets its own
			// CreateRow checkbox, so the two can be enabled separately.
			var responseTime = new StackLayout { Orientation = StackOrientation.Horizontal };
			responseTime.Children.Add (CreateRow ("IsResponseTimeActive",
				CreateNumericField ("AssetViewModel.ResponseTime", stringToShortConverter, "IsResponseTimeActive", "ResponseTime")));
			// LayoutOptions.End keeps the unit picker at its natural width while the value field
			// fills the remaining space.
			responseTime.Children.Add (CreateRow ("IsResponseTimeKindActive",
				CreateChoiceField ("ResponseTimeKinds", responseTimeKindToStringConverter, "Unit", LayoutOptions.End, "IsResponseTimeKindActive", "Item.Finance.ResponseTimeKind")));
			fields.Children.Add (responseTime);

			// Only the fields scroll, so the busy indicator stays visible at the top.
			var scrollView = new ScrollView { Content = fields };

			var layout = new StackLayout ();
			layout.Children.Add (activityIndicator);
			layout.Children.Add (scrollView);

			Content = layout;
		}

		/// <summary>
		/// Wraps an editor with a leading checkbox bound to activePath. The caller must bind the
		/// editor's IsEnabled to that same path for the tick to gate editing.
		/// </summary>
		private static StackLayout CreateRow (string activePath, View field)
		{
			var checkbox = new MaterialCheckbox ();
			checkbox.SetBinding (MaterialCheckbox.IsSelectedProperty, activePath);

			var row = new StackLayout { Orientation = StackOrientation.Horizontal };
			row.Children.Add (checkbox);
			row.Children.Add (field);
			return row;
		}

		/// <summary>
		/// The date binds TwoWay, so a picked date is written back to datePath. The placeholder
		/// text is looked up under placeholderKey.
		/// </summary>
		private static MaterialDateField CreateDateField (string datePath, string activePath, string placeholderKey)
		{
			var field = new MaterialDateField ();
			field.SetValue (MaterialDateField.AlwaysShowUnderlineProperty, true);
			field.SetBinding (MaterialDateField.DateProperty, datePath, BindingMode.TwoWay);
			field.HorizontalOptions = LayoutOptions.FillAndExpand;
			field.SetBinding (VisualElement.IsEnabledProperty, activePath);
			field.Placeholder = Translate (placeholderKey);
			return field;
		}

		/// <summary>
		/// The converter turns the user's text into the bound numeric type and back. Numeric input
		/// type only limits the keyboard, so the converter still sees whatever text arrives. Focus
		/// changes go to the context's OnFocusChangedCommand.
		/// </summary>
		private static MaterialTextField CreateNumericField (string valuePath, IValueConverter converter, string activePath, string placeholderKey)
		{
			var field = new MaterialTextField ();
			field.SetValue (MaterialTextField.AlwaysShowUnderlineProperty, true);
			field.SetBinding (MaterialTextField.FocusCommandProperty, "OnFocusChangedCommand");
			field.HorizontalOptions = LayoutOptions.FillAndExpand;
			field.SetValue (MaterialTextField.InputTypeProperty, MaterialTextFieldInputType.Numeric);
			field.SetBinding (VisualElement.IsEnabledProperty, activePath);
			field.Placeholder = Translate (placeholderKey);
			field.SetBinding (MaterialTextField.TextProperty, valuePath, converter: converter);
			return field;
		}

		/// <summary>
		/// A choice picker. ChoicesBindingName is a Binding with no path, so choiceConverter
		/// receives each item from choicesPath and returns the string shown in the list. titleKey
		/// supplies both the dialog title and the placeholder.
		/// </summary>
		private static MaterialTextField CreateChoiceField (string choicesPath, IValueConverter choiceConverter, string titleKey, LayoutOptions horizontalOptions, string activePath, string selectedChoicePath)
		{
			var field = new MaterialTextField ();
			field.SetValue (MaterialTextField.AlwaysShowUnderlineProperty, true);
			field.SetBinding (MaterialTextField.ChoicesProperty, choicesPath);
			field.ChoicesBindingName = new Binding { Converter = choiceConverter };
			field.ChoicesCancelText = Translate ("Cancel");
			field.ChoicesTitle = Translate (titleKey);
			field.HorizontalOptions = horizontalOptions;
			field.SetValue (MaterialTextField.InputTypeProperty, MaterialTextFieldInputType.Choice);
			field.SetBinding (VisualElement.IsEnabledProperty, activePath);
			field.Placeholder = Translate (titleKey);
			field.SetBinding (MaterialTextField.SelectedChoiceProperty, selectedChoicePath);
			return field;
		}

		/// <summary>
		/// Resolves the key through TranslateExtension with no service provider. The string is
		/// fixed when the view is built and does not change afterwards.
		/// </summary>
		private static string Translate (string key)
		{
			return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue (null);
		}
	}
}
