/*
 * Exposes four script calls on a Xamarin.Forms WebView as delegates that a view model can receive
 * through bindings. Each attached property's default value creator builds a delegate for that
 * WebView. The delegate calls a page script function (getResult, insertText, insertImage or
 * insertContent), putting the argument inside single quotes after escaping backslashes and quotes.
 * Three of the delegates await EvaluateJavaScriptAsync. InsertContent calls Eval instead and does
 * not wait. The page loaded into the WebView is expected to define these functions. For anything
 * that is not a WebView, the creators return null.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.AttachedProperties
{
    public static class WebViewActions
    {
        /// <summary>
        /// With OneWayToSource, the delegate made by the default value creator flows into the bound
        /// view model property, so the view model gets something it can call without holding the
        /// WebView.
        /// </summary>
        public static readonly BindableProperty GetResultProperty =
            BindableProperty.CreateAttached("GetResult", typeof(Func<Task<string>>), typeof(WebView), null, BindingMode.OneWayToSource, defaultValueCreator: CreateDefaultGetResult);

        public static readonly BindableProperty InsertTextProperty =
            BindableProperty.CreateAttached("InsertText", typeof(Func<string, Task>), typeof(WebView), null, BindingMode.OneWayToSource, defaultValueCreator: CreateDefaultInsertText);

        public static readonly BindableProperty InsertImageProperty =
            BindableProperty.CreateAttached("InsertImage", typeof(Func<string, Task>), typeof(WebView), null, BindingMode.OneWayToSource, defaultValueCreator: CreateDefaultInsertImage);

        public static readonly BindableProperty InsertContentProperty =
            BindableProperty.CreateAttached("InsertContent", typeof(Action<string>), typeof(WebView), null, BindingMode.OneWayToSource, defaultValueCreator: CreateDefaultInsertContent);

        /// <summary>
        /// Backslashes are doubled before quotes are escaped. In the other order, the backslash
        /// added for a quote would be doubled as well. Example: a'b\c becomes a\'b\\c. Null input
        /// stays null.
        /// </summary>
        private static string EscapeScriptString(string text)
        {
            return text?.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private static object CreateDefaultGetResult(BindableObject bindable)
        {
#pragma warning disable CA1416 // Validate platform compatibility
#pragma warning disable RCS1186 // Use constant instead of field.
            if (bindable is WebView webView)
                return new Func<Task<string>>(async () => await webView.EvaluateJavaScriptAsync("getResult();").ConfigureAwait(false));
#pragma warning restore RCS1186 // Use constant instead of field.
#pragma warning restore CA1416 // Validate platform compatibility

            return null;
        }

        private static object CreateDefaultInsertText(BindableObject bindable)
        {
#pragma warning disable CA1416 // Validate platform compatibility
#pragma warning disable RCS1186 // Use constant instead of field.
            if (bindable is WebView webView)
                return new Func<string, Task>(async (text) => await webView.EvaluateJavaScriptAsync("insertText('" + EscapeScriptString(text).Replace("\r", "").Replace("\n", "<br/>") + "');").ConfigureAwait(false));
#pragma warning restore RCS1186 // Use constant instead of field.
#pragma warning restore CA1416 // Validate platform compatibility

            return null;
        }

        private static object CreateDefaultInsertImage(BindableObject bindable)
        {
#pragma warning disable CA1416 // Validate platform compatibility
#pragma warning disable RCS1186 // Use constant instead of field.
            if (bindable is WebView webView)
                return new Func<string, Task>(async (text) => await webView.EvaluateJavaScriptAsync("insertImage('" + EscapeScriptString(text) + "');").ConfigureAwait(false));
#pragma warning restore RCS1186 // Use constant instead of field.
#pragma warning restore CA1416 // Validate platform compatibility

            return null;
        }

        private static object CreateDefaultInsertContent(BindableObject bindable)
        {
            if (bindable is WebView webView)
                return new Action<string>((text) => webView.Eval("insertContent('" + EscapeScriptString(text)?.Replace("\r", "\\r").Replace("\n", "\\n") + "');"));
            else
                return null;
        }


        public static Func<Task<string>> GetGetResult(BindableObject view)
        {
            return (Func<Task<string>>)view.GetValue(GetResultProperty);
        }

        public static void SetGetResult(BindableObject view, Func<Task<string>> value)
        {
            view.SetValue(GetResultProperty, value);
        }

        public static Func<string, Task> GetInsertText(BindableObject view)
        {
            return (Func<string, Task>)view.GetValue(InsertTextProperty);
        }

        public static void SetInsertText(BindableObject view, Func<string, Task> value)
        {
            view.SetValue(InsertTextProperty, value);
        }

        public static Func<string, Task> GetInsertImage(BindableObject view)
        {
            return (Func<string, Task>)view.GetValue(InsertImageProperty);
        }

        public static void SetInsertImage(BindableObject view, Func<string, Task> value)
        {
            view.SetValue(InsertImageProperty, value);
        }

        public static Action<string> GetInsertContent(BindableObject view)
        {
            return (Action<string>)view.GetValue(InsertContentProperty);
        }

        public static void SetInsertContent(BindableObject view, Action<string> value)
        {
            view.SetValue(InsertContentProperty, value);
        }
    }
}
