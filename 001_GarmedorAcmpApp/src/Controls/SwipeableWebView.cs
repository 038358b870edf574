/*
 * WebView that forwards swipes to a bindable command, passing the direction as the string Left or
 * Right; with no command bound, a swipe does nothing.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Controls;

public class SwipeableWebView : WebView
{
	public static readonly BindableProperty SwipeCommandProperty = 
		BindableProperty.Create(nameof(SwipeCommand), typeof(ICommand), typeof(SwipeableWebView));

	public ICommand SwipeCommand
	{
		get => (ICommand)GetValue(SwipeCommandProperty);
		set => SetValue(SwipeCommandProperty, value);
	}

	public void OnSwipeLeft()
	{
		SwipeCommand?.Execute("Left");
	}

	public void OnSwipeRight()
	{
		SwipeCommand?.Execute("Right");
	}
}
