/*
 * Changes the requested orientation of the activity stored by the static Init, which MainActivity
 * calls at startup. RotateToLandscape and RotateToPortrait need Init to have run. UnlockRotation
 * frees rotation only on devices at least 600dp wide, matching the portrait lock used on smaller
 * ones.
 */
using Garmedor.Xamarin.DeviceServices;

using Android.App;
using Android.Content.PM;

namespace Garmedor.Acmp.App.Android
{
  public class OrientationService : IOrientationService
  {
    /// <summary>
    /// Static, so every instance shares the one activity set by Init.
    /// </summary>
    private static Activity? activity;

    public void RotateToLandscape()
    {
      activity!.RequestedOrientation = ScreenOrientation.Landscape;
    }

    public void RotateToPortrait()
    {
      activity!.RequestedOrientation = ScreenOrientation.Portrait;
    }

    public void UnlockRotation()
    {
      if (activity is not null)
      {
        // Unlock Orientation, when screen size is big enough
        if (activity.Resources?.Configuration?.SmallestScreenWidthDp >= 600)
        {
          activity.RequestedOrientation = ScreenOrientation.Unspecified;
        }
      }

      return;
    }

    public static void Init(Activity activity)
    {
      OrientationService.activity = activity;
    }
  }
}
