using System;

using Garmedor.Acmp.App.Controls;

using Android.Content;
using Android.Views;

using Java.Lang;

namespace Garmedor.Acmp.App.Android
{
    public partial class SwipeOnTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        // https://stackoverflow.com/questions/937313/how-to-detect-horizontal-right-to-left-or-left-to-right-swipe-gestures-on-a-webvi
        private GestureDetector? gestureDetector;

        /// <summary>
        /// gestureDetector is set by the constructor (SwipeOnTouchListener.Gestures.cs).
        /// </summary>
        public bool OnTouch(View? v, MotionEvent? e)
        {
            // https://stackoverflow.com/questions/22072295/gesturedetector-without-motion-event-calling
            return this.gestureDetector!.OnTouchEvent(e);
        }
    }
}
