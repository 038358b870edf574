/*
 * Exposes the static Xamarin.Forms Device members through the IDevice interface, forwarding
 * main-thread dispatch and the runtime platform name unchanged so that callers depend on an
 * instance rather than the static class.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using System;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class Device : IDevice
    {
        public void BeginInvokeOnMainThread(Action action)
        {
            global::Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
        }

        public Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> func)
        {
            return global::Xamarin.Forms.Device.InvokeOnMainThreadAsync(func);
        }

        public Task InvokeOnMainThreadAsync(Action action)
        {
            return global::Xamarin.Forms.Device.InvokeOnMainThreadAsync(action);
        }

        public string RuntimePlatform => global::Xamarin.Forms.Device.RuntimePlatform;
    }
}
