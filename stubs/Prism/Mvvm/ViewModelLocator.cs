// Stands in for Prism: the AutowireViewModel attached property, which gives a view its view model: the
// type registered for the view, else the one named by convention (Views.X -> ViewModels.XViewModel, or
// Views.XView -> ViewModels.XViewModel). A view for which neither exists keeps its inherited context.
using System;
using System.Collections.Concurrent;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        private static readonly ConcurrentDictionary<Type, Type> registeredViewModels = new ConcurrentDictionary<Type, Type>();

        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable)
        {
            return (bool?)bindable.GetValue(AutowireViewModelProperty);
        }

        public static void SetAutowireViewModel(BindableObject bindable, bool? value)
        {
            bindable.SetValue(AutowireViewModelProperty, value);
        }

        internal static void Register(Type viewType, Type viewModelType)
        {
            registeredViewModels[viewType] = viewModelType;
        }

        private static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var application = PrismApplicationBase.Current;
            if ((bool?)newValue != true || application == null)
                return;

            var viewType = bindable.GetType();
            if (!registeredViewModels.TryGetValue(viewType, out var viewModelType))
            {
                var name = viewType.FullName.Replace(".Views.", ".ViewModels.");
                viewModelType = viewType.Assembly.GetType(name + (name.EndsWith("View") ? "Model" : "ViewModel"));
            }

            if (viewModelType != null)
                bindable.BindingContext = application.ResolveViewModel(bindable, viewModelType);
        }
    }
}
