/*
 * Event data for a hardware back button press, with a settable Handled flag.
 */
using System;

namespace Garmedor.Xamarin.Events
{
    public class HardwareBackButtonPressedArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
