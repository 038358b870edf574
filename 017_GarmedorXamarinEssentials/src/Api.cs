namespace Garmedor.Xamarin.Essentials
{
    /// <summary>
    /// Entry point of the device services.
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Called once at start, before the device services are registered, so that this assembly is
        /// loaded (and kept by the linker). The services need no further set-up.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
