/*
 * Holds the callback that receives a scan result string; the constructor rejects a null callback.
 */
using System;
namespace Garmedor.Xamarin.Prism
{
    public class ScanContext
    {
        public Action<string> HandleResult { get; }

        public ScanContext(Action<string> handleResult)
        {
            HandleResult = handleResult ?? throw new ArgumentNullException(nameof(handleResult));
        }
    }
}
