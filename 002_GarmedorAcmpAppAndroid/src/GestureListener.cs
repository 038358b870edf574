/*
 * Turns flings on a SwipeableWebView into swipe calls. The horizontal distance between the start
 * and end events is passed through pixelTranslation, and the result is compared with a threshold
 * of 100 in each direction.
 */
using System;

using Garmedor.Acmp.App.Controls;

using Android.Views;

namespace Garmedor.Acmp.App.Android
{
    public class GestureListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly Func<double, double>? pixelTranslation;
        private SwipeableWebView? webView;

        public GestureListener(SwipeableWebView? webView, Func<double, double>? pixelTranslation)
        {
            this.pixelTranslation = pixelTranslation;
            this.webView = webView;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent? e2, float velocityX, float velocityY)
        {
            // https://stackoverflow.com/questions/21765645/detect-left-to-right-swipe-gesture-event-in-android
            var result = this.pixelTranslation!.Invoke(e2!.GetX() - e1.GetX());

            // A positive value means the finger moved right. For example, a translated 150 calls
            // OnSwipeRight, -150 calls OnSwipeLeft and 50 calls neither; the translation function
            // and the web view must both be non-null.
            if (result > 100)
            {
                this.webView!.OnSwipeRight();
            }
            else if (result < -100)
            {
                this.webView!.OnSwipeLeft();
            }

            // The base result is returned in every case, so this listener never reports the fling
            // as consumed.
            return base.OnFling(e1, e2, velocityX, velocityY);
        }
    }
}
