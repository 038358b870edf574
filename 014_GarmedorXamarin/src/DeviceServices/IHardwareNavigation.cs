/*
 * Exposes a hardware back-button event together with a method that takes the same sender and
 * arguments as its handlers.
 */
using Garmedor.Xamarin.Events;
using System;

namespace Garmedor.Xamarin.DeviceServices 
{
    public interface IHardwareNavigation
    {
        event EventHandler<HardwareBackButtonPressedArgs> OnHardwareBackButtonPressed;
        void CallOnHardwareBackButtonPressed(object sender, HardwareBackButtonPressedArgs args);
    }
}
