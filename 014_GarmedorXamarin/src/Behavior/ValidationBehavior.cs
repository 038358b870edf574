/*
 * Shows validation messages from the page's view model on an attached material text, date or time
 * field, material text area, or label. On attach to one of those control types, the behavior hooks
 * the control's BindingContextChanged event. Each new binding context ends the previous
 * subscription, is checked for IDataErrorInfo and INotifyPropertyChanged, is subscribed to, and is
 * validated at once. After that, each PropertyChanged naming PropertyName or an entry of
 * PropertyNames re-runs SetValidation, which reads the error strings and writes them to the
 * control. Detaching removes both handlers through the stored delegate fields.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using XF.Material.Forms.UI;

namespace Garmedor.Xamarin.Behavior
{
    public class ValidationBehavior : Behavior<View>
    {
        /// <summary>
        /// Identifies the <see cref="PropertyName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PropertyNameProperty =
            BindableProperty.Create(nameof(PropertyName), typeof(string), typeof(ValidationBehavior), default(string), BindingMode.OneTime);

        /// <summary>
        /// Identifies the <see cref="PropertyNames"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PropertyNamesProperty =
            BindableProperty.Create(nameof(PropertyNames), typeof(string[]), typeof(ValidationBehavior), Array.Empty<string>(), BindingMode.OneTime);

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the names of the properties.
        /// </summary>
        /// <value>The property names.</value>
        public string[] PropertyNames
        {
            get => (string[])GetValue(PropertyNamesProperty);
            set => SetValue(PropertyNamesProperty, value);
        }

        /// <summary>
        /// Kept so OnDetachingFrom can remove the same lambda; stays null when the attached view is
        /// not a supported type.
        /// </summary>
        private EventHandler bindingContextChangedHandler;
        /// <summary>
        /// The view model currently subscribed, paired with propertyChangedHandler below;
        /// UnsubscribeViewModel clears both together.
        /// </summary>
        private INotifyPropertyChanged subscribedViewModel;
        private PropertyChangedEventHandler propertyChangedHandler;

        /// <inheritdoc/>
        protected override void OnDetachingFrom(View bindable)
        {
            if (bindingContextChangedHandler != null)
            {
                bindable.BindingContextChanged -= bindingContextChangedHandler;
                bindingContextChangedHandler = null;
            }
            UnsubscribeViewModel();
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// Also runs when nothing is subscribed, in which case it only resets both fields to null.
        /// </summary>
        private void UnsubscribeViewModel()
        {
            if (subscribedViewModel != null)
            {
                subscribedViewModel.PropertyChanged -= propertyChangedHandler;
            }
            subscribedViewModel = null;
            propertyChangedHandler = null;
        }

        /// <inheritdoc/>
        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // Other view types get no handler, so the behavior does nothing for them.
            if (bindable is MaterialTextField materialTextField || bindable is Label || bindable is MaterialDateField ||
                bindable is MaterialTimeField || bindable is MaterialTextArea)
            {
                bindable.BindingContextChanged += bindingContextChangedHandler = (sender, e) =>
                {
                    // Drops the previous view model's subscription first, so a replaced binding
                    // context no longer updates this control.
                    UnsubscribeViewModel();
                    var vm = bindable.BindingContext;

                    // A null context matches neither branch and throws nothing, so the control
                    // keeps whatever error text it last showed.
                    if (bindable.BindingContext is IDataErrorInfo dataErrorInfo)
                    {
                        if (vm is INotifyPropertyChanged npc)
                        {
                            subscribedViewModel = npc;
                            npc.PropertyChanged += propertyChangedHandler = (sender2, eventArgs) =>
                            {
                                // For example, PropertyName "Email" with an empty PropertyNames
                                // refreshes only when "Email" changes.
                                if (eventArgs.PropertyName == PropertyName ||
                                    (PropertyNames.Length > 0 && PropertyNames.Contains(eventArgs.PropertyName)))
                                {
                                    SetValidation(PropertyName, PropertyNames, bindable, dataErrorInfo);
                                }
                            };
                            // Validates once now, so the control shows current errors without
                            // waiting for a property change.
                            SetValidation(PropertyName, PropertyNames, bindable, dataErrorInfo);
                        }
                        else
                        {
                            // Thrown inside the event handler, so it surfaces when the binding
                            // context is set, not at attach time.
                            throw new InvalidOperationException(@"ValidationBehavior can only be used on pages with a view model which implements " +
                                                                nameof(INotifyPropertyChanged));
                        }
                    }
                    else if (vm != null)
                    {
                        throw new InvalidOperationException(
                            $"{nameof(ValidationBehavior)} can only be used on pages with a view model which implements {nameof(IDataErrorInfo)}");
                    }
                };
            }
        }

        private static void SetValidation(string propertyName, string[] propertyNames, object control, IDataErrorInfo dataErrorInfo)
        {
            var errorText = string.Empty;
            // With PropertyNames {"Start","End"} returning "" and "Too late", errorText is "Too
            // late"; only non-empty messages are joined with Environment.NewLine.
            if (propertyNames.Length > 0)
            {
                errorText = string.Join(Environment.NewLine, propertyNames.Select(x => dataErrorInfo[x]).Where(x => !string.IsNullOrEmpty(x)));
            }
            else
            {
                // The indexer result may be null; the IsNullOrEmpty checks below treat null as no
                // error.
                errorText = dataErrorInfo[propertyName];
            }

            // A disabled control keeps what it already shows; the computed text is discarded.
            if (control is VisualElement ve && !ve.IsEnabled)
            {
                return;
            }
            if (control is MaterialTextField mtf)
            {
                // HelperText and ErrorText get the same string, and HasError is true only when
                // that string is non-empty.
                mtf.HelperText = errorText;
                mtf.ErrorText = errorText;
                mtf.HasError = !string.IsNullOrEmpty(errorText);
            }
            else if (control is Label l)
            {
                l.Text = errorText;
                // The label is hidden whenever there is no error to show.
                l.IsVisible = !string.IsNullOrEmpty(errorText);
            }
            else if (control is MaterialTimeField mtimf)
            {
                // Same three-property update as the text field.
                mtimf.HelperText = errorText;
                mtimf.ErrorText = errorText;
                mtimf.HasError = !string.IsNullOrEmpty(errorText);
            }
            else if (control is MaterialDateField datef)
            {
                datef.HelperText = errorText;
                datef.ErrorText = errorText;
                datef.HasError = !string.IsNullOrEmpty(errorText);
            }
            else if (control is MaterialTextArea txta)
            {
                txta.HelperText = errorText;
                txta.ErrorText = errorText;
                txta.HasError = !string.IsNullOrEmpty(errorText);
            }
        }
    }
}
