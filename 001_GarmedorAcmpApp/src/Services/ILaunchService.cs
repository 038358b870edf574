/*
 * Opens a given URI; how it is opened depends on the implementation.
 */
using System;

namespace Garmedor.Acmp.App.Services
{
    public interface ILaunchService
    {
        void Open(Uri uri);
    }
}
