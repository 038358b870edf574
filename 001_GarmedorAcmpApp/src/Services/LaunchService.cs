/*
 * Hands the URI to the Xamarin.Essentials Launcher and returns without awaiting the open.
 */
using Xamarin.Essentials;
using System;
using Garmedor.Acmp.App.Interfaces;

namespace Garmedor.Acmp.App.Services
{
    public class LaunchService : ILaunchService
    {
        public void Open(Uri uri)
        {
            Launcher.OpenAsync(uri);
        }
    }
}
