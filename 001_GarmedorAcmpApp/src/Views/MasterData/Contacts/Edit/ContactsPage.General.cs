/*
 * Builds the contact "General" edit form in code: a busy indicator, then a scrolling, padded
 * column of material text fields. Every binding path is relative to the inherited binding context,
 * so that context must expose the contact properties, the `Item`, `ActivityState`,
 * `PreferredContactMethods`, `SelectCommand`, `DeleteCommand` and the
 * `SelectContexts`/`DeleteContexts` objects named below. Two local factories keep the plain entry
 * fields and the select fields uniform. One `TranslateValue` instance is shared between the view
 * resources and the contact-method dropdown.
 */
using Garmedor.Acmp.App.Converter;
using Garmedor.Acmp.App.Extensions.Markup.Localization;
using Garmedor.Xamarin;
using Garmedor.Xamarin.Behavior;
using Garmedor.Xamarin.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;

namespace Garmedor.Acmp.App.Views.MasterData.Contacts.Edit
{
	public partial class General : ContentView
	{
		private void InitializeComponent ()
		{
			// Resolves a key once through the markup extension with no service provider.
			// Placeholders and titles therefore get a fixed string rather than a binding, and keep
			// the text from build time.
			string Translate (string key) => (string)new TranslateExtension { Text = key }.ProvideValue (null);

			// The automation id, placeholder key and bound property are passed separately because
			// they can differ. For example, ("Street", "Street", "Address") shows the "Street"
			// text but reads and writes `Address`.
			MaterialTextField CreateEntryField (string automationId, string placeholderKey, string propertyName)
			{
				var field = new MaterialTextField ();
				field.SetValue (MaterialTextField.AlwaysShowUnderlineProperty, true);
				field.SetValue (Element.AutomationIdProperty, automationId);
				field.SetValue (View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
				field.Placeholder = Translate (placeholderKey);
				field.SetValue (MaterialTextField.ReturnTypeProperty, ReturnType.Next);
				field.SetBinding (MaterialTextField.TextProperty, new Binding (propertyName));
				// The validation behavior gets the same property name as the text binding, so it
				// is keyed to the exact value the field edits.
				var validation = new ValidationBehavior ();
				validation.SetValue (ValidationBehavior.PropertyNameProperty, propertyName);
				field.Behaviors.Add (validation);
				return field;
			}

			// Select fields are not typed into and carry no validation behavior. For
			// ("LocationName", "Location", "Location", "LocationName"), a tap runs `SelectCommand`
			// with `SelectContexts.Location`. The trash icon runs `DeleteCommand` with
			// `DeleteContexts.Location`. The text shows `Item.LocationName`.
			MaterialTextField CreateSelectField (string automationId, string placeholderKey, string context, string itemProperty)
			{
				var field = new MaterialTextField ();
				field.SetValue (MaterialTextField.AlwaysShowUnderlineProperty, true);
				field.SetValue (Element.AutomationIdProperty, automationId);
				field.SetValue (View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
				field.SetValue (MaterialTextField.InputTypeProperty, MaterialTextFieldInputType.Select);
				field.Placeholder = Translate (placeholderKey);
				field.SetValue (MaterialTextField.ReturnTypeProperty, ReturnType.Next);
				field.SetBinding (MaterialTextField.TapCommandProperty, new Binding ("SelectCommand"));
				field.SetBinding (MaterialTextField.TapCommandParameterProperty, new Binding ("SelectContexts." + context));
				// Looked up in application resources at build time, so that converter must already
				// be registered and be an `IValueConverter`, or this line fails.
				var emptyStringToChoose = (IValueConverter)Application.Current.Resources["EmptyStringToChooseConverter"];
				field.SetBinding (MaterialTextField.TextProperty, new Binding ("Item." + itemProperty, converter: emptyStringToChoose));
				field.SetValue (MaterialTextField.TrailingIconProperty, "delete.png");
				field.SetBinding (MaterialTextField.TrailingIconCommandProperty, new Binding ("DeleteCommand"));
				field.SetBinding (MaterialTextField.TrailingIconCommandParameterProperty, new Binding ("DeleteContexts." + context));
				return field;
			}

			var deleteImage = new TintedImageSource ();
			deleteImage.SetValue (TintedImageSource.SourceProperty, ImageSource.FromFile ("delete.png"));
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)deleteImage).SetDynamicResource (TintedImageSource.ColorProperty, "Material.Color.OnBackground");
			var deleteStyle = new Style (typeof (Image));
			deleteStyle.Setters.Add (new Setter { Property = Image.SourceProperty, Value = deleteImage });
			deleteStyle.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
			deleteStyle.Setters.Add (new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill });
			deleteStyle.Setters.Add (new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
			Resources.Add ("Delete", deleteStyle);

			var scanImage = new TintedImageSource ();
			scanImage.SetValue (TintedImageSource.SourceProperty, ImageSource.FromFile ("scan.png"));
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)scanImage).SetDynamicResource (TintedImageSource.ColorProperty, "Material.Color.OnSurface");
			var scanStyle = new Style (typeof (ImageButton));
			scanStyle.Setters.Add (new Setter { Property = ImageButton.SourceProperty, Value = scanImage });
			scanStyle.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
			scanStyle.Setters.Add (new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
			Resources.Add ("Scan", scanStyle);

			// Kept in a local because the same instance is used later as the dropdown's display
			// converter.
			var translateValue = new TranslateValue ();
			Resources.Add ("NegateBooleanConverter", new NegateBooleanConverter ());
			Resources.Add ("TranslateValue", translateValue);

			var rootLayout = new StackLayout ();

			var activityIndicator = new ActivityIndicator ();
			activityIndicator.SetValue (View.MarginProperty, new Thickness (0, 10, 0, 0));
			// Running state and visibility share one source, so the spinner takes no space in the
			// stack when idle. It sits outside the scroll view and stays in place while the fields
			// scroll.
			activityIndicator.SetBinding (ActivityIndicator.IsRunningProperty, new Binding ("ActivityState.IsBusy"));
			activityIndicator.SetBinding (VisualElement.IsVisibleProperty, new Binding ("ActivityState.IsBusy"));
			activityIndicator.SetDynamicResource (ActivityIndicator.ColorProperty, "Material.Color.OnBackground");
			rootLayout.Children.Add (activityIndicator);

			var fieldsLayout = new StackLayout ();
			fieldsLayout.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new Thickness (15));
			// The value is a double literal to match the spacing property's type. A boxed int
			// passed through `SetValue` would not match.
			fieldsLayout.SetValue (StackLayout.SpacingProperty, 20.0);

			fieldsLayout.Children.Add (CreateEntryField ("Titles", "Titles", "Titles"));
			fieldsLayout.Children.Add (CreateEntryField ("Name", "FirstName", "Name"));
			fieldsLayout.Children.Add (CreateEntryField ("FamilyName", "LastName", "FamilyName"));
			fieldsLayout.Children.Add (CreateEntryField ("Position", "Position", "Position"));
			fieldsLayout.Children.Add (CreateEntryField ("Phone", "Phone", "Phone"));
			fieldsLayout.Children.Add (CreateEntryField ("Phone2", "Phone2", "Phone2"));
			fieldsLayout.Children.Add (CreateEntryField ("Phone3", "Phone3", "Phone3"));
			fieldsLayout.Children.Add (CreateEntryField ("Phone4", "Phone4", "Phone4"));
			fieldsLayout.Children.Add (CreateEntryField ("Fax", "Fax", "Fax"));
			fieldsLayout.Children.Add (CreateEntryField ("Email", "Email", "Email"));

			// The dropdown is built inline because it uses choices and a selected choice in place
			// of a text binding or tap command.
			var contactMethodField = new MaterialTextField ();
			contactMethodField.SetValue (MaterialTextField.AlwaysShowUnderlineProperty, true);
			contactMethodField.SetValue (Element.AutomationIdProperty, "PreferredContactMethod");
			contactMethodField.SetBinding (MaterialTextField.ChoicesProperty, new Binding ("PreferredContactMethods"));
			// The "." path hands each choice item itself to the converter, so the list shows
			// converted text while `SelectedChoice` still carries the raw item back to
			// `PreferredContactMethod`.
			contactMethodField.ChoicesBindingName = new Binding (".", converter: translateValue);
			contactMethodField.ChoicesCancelText = Translate ("Cancel");
			contactMethodField.ChoicesTitle = Translate ("PreferredContactMethod");
			contactMethodField.SetValue (MaterialTextField.InputTypeProperty, MaterialTextFieldInputType.Dropdown);
			// The placeholder and the choice dialog title use the same key, so both show the same
			// label.
			contactMethodField.Placeholder = Translate ("PreferredContactMethod");
			contactMethodField.SetValue (MaterialTextField.ReturnTypeProperty, ReturnType.Next);
			contactMethodField.SetBinding (MaterialTextField.SelectedChoiceProperty, new Binding ("PreferredContactMethod"));
			fieldsLayout.Children.Add (contactMethodField);

			fieldsLayout.Children.Add (CreateEntryField ("Street", "Street", "Address"));
			fieldsLayout.Children.Add (CreateEntryField ("Zipcode", "PostalCode", "Zipcode"));
			fieldsLayout.Children.Add (CreateEntryField ("City", "City", "City"));
			fieldsLayout.Children.Add (CreateEntryField ("Country", "Country", "Country"));
			fieldsLayout.Children.Add (CreateEntryField ("ContactSpecificValue", "CustomId", "ContactSpecificValue"));

			// These four appear last, after all editable text fields, and each links to its own
			// select and delete context by the third argument.
			fieldsLayout.Children.Add (CreateSelectField ("LocationName", "Location", "Location", "LocationName"));
			fieldsLayout.Children.Add (CreateSelectField ("DepartmentName", "Department", "Department", "DepartmentName"));
			fieldsLayout.Children.Add (CreateSelectField ("CostCenterName", "CostCenter", "CostCenter", "CostCenterName"));
			fieldsLayout.Children.Add (CreateSelectField ("CompanyName", "Company", "Company", "CompanyName"));

			var scrollView = new ScrollView ();
			scrollView.Content = fieldsLayout;
			rootLayout.Children.Add (scrollView);

			// Content is set only once the whole tree is built, so the view shows the completed
			// layout in one assignment.
			SetValue (ContentView.ContentProperty, rootLayout);
		}
	}
}
