/*
 * Shows validation errors from a view model that implements IDataErrorInfo on a MaterialTextField.
 * Once attached, the behavior waits for the field's binding context and subscribes to the view
 * model's PropertyChanged event. For matching properties, it copies the error text into the field
 * and sets its error flag. The first matching change only marks the field as edited, so errors
 * appear from the second change onward.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using XF.Material.Forms.UI;

namespace Garmedor.Xamarin.Behavior
{
    /// <summary>
    /// Applies validation to Entries based on the View Model implementing IDataErrorInfo
    /// </summary>
    public class TestValidation : global::Xamarin.Forms.Behavior<MaterialTextField>
    {
        public static readonly BindableProperty PropertyNameProperty = BindableProperty.Create(nameof(PropertyName), typeof(string), typeof(TestValidation), null, BindingMode.OneTime);
        /// <summary>
        /// Defaults to an empty array, so the Length checks below never see null unless a caller
        /// sets null. PropertyName alone is used only while this array stays empty.
        /// </summary>
        public static readonly BindableProperty PropertyNamesProperty = BindableProperty.Create(nameof(PropertyNames), typeof(string[]), typeof(TestValidation), Array.Empty<string>(), BindingMode.OneTime);

        /// <summary>
        /// Shared by every subscription this instance makes. The first matching change sets it and
        /// shows no error.
        /// </summary>
        private bool isEdited = false;

        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        public string[] PropertyNames
        {
            get => (string[])GetValue(PropertyNamesProperty);
            set => SetValue(PropertyNamesProperty, value);
        }

        protected override void OnAttachedTo(MaterialTextField bindable)
        {
            base.OnAttachedTo(bindable);

            // A new PropertyChanged subscription is added on each binding context change. A null
            // context is ignored, while a non-null context lacking either interface throws.
            bindable.BindingContextChanged += (sender, e) =>
            {
                var viewModel = bindable.BindingContext;

                if (viewModel is IDataErrorInfo dataErrorInfo)
                {
                    if (dataErrorInfo is INotifyPropertyChanged propertyChanged)
                    {
                        propertyChanged.PropertyChanged += (sender2, eventArgs) =>
                        {
                            // With PropertyNames set to {"A","B"}, a change to "B" matches. A
                            // change to PropertyName also matches even when the array is
                            // non-empty.
                            if (eventArgs.PropertyName == PropertyName || PropertyNames.Length > 0 && PropertyNames.Contains(eventArgs.PropertyName))
                            {
                                if (isEdited)
                                {
                                    SetValidation(PropertyName, PropertyNames, bindable, dataErrorInfo);
                                }
                                else
                                {
                                    isEdited = true;
                                }
                            }
                        };
                    }
                    else
                    {
                        throw new InvalidOperationException("ValidationBehavior can only be used on pages with a view model which implements INotifyPropertyChanged");
                    }
                }
                else if (viewModel != null)
                {
                    throw new InvalidOperationException("ValidationBehavior can only be used on pages with a view model which implements IDataErrorInfo");
                }
            };
        }

        private static void SetValidation(string propertyName, string[] propertyNames, MaterialTextField textField, IDataErrorInfo dataErrorInfo)
        {
            var error = string.Empty;

            if (propertyNames.Length > 0)
            {
                // Errors are joined one per line, with null or empty ones skipped. If all are
                // empty, the result is empty and HasError becomes false.
                error = string.Join(Environment.NewLine, propertyNames.Select(x => dataErrorInfo[x]).Where(x => !string.IsNullOrEmpty(x)));
            }
            else
            {
                error = dataErrorInfo[propertyName];
            }

            // The same text is written to both the helper text and the error text.
            textField.HelperText = error;
            textField.ErrorText = error;
            textField.HasError = !string.IsNullOrEmpty(error);
        }
    }
}
