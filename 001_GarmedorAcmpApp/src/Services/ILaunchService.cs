using System;

namespace Garmedor.Acmp.App.Services
{
    /// <summary>
    /// Opens an address outside the app.
    /// </summary>
    public interface ILaunchService
    {
        /// <summary>
        /// Returns void despite its name, so callers cannot await it.
        /// </summary>
        void OpenAsync(Uri uri);
    }
}
