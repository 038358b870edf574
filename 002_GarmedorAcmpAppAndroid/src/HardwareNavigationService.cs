/*
 * Passes hardware back presses to subscribers; MainActivity raises the event and then checks the
 * shared args for Handled.
 */
using System;

using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Events;

using Android.Views;

namespace Garmedor.Acmp.App.Android
{
    public class HardwareNavigationService : IHardwareNavigation
    {
        public event EventHandler<HardwareBackButtonPressedArgs>? OnHardwareBackButtonPressed;

        /// <summary>
        /// With no subscribers nothing is raised and the args stay unhandled.
        /// </summary>
        public void CallOnHardwareBackButtonPressed(object? sender, HardwareBackButtonPressedArgs args) => this.OnHardwareBackButtonPressed?.Invoke(sender, args);
    }
}
