/*
 * Reads the embedded license text once, in the constructor, and exposes it for display.
 */
using System.IO;
using System.Reflection;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels
{
    public class LicensePageViewModel : BaseViewModel
    {
        public string LicenseText { get; }

        public LicensePageViewModel(INavigationService navigationService, BaseViewModelOptions options) : base(navigationService, options)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The name must match the resource's full manifest name. If it doesn't, the stream is
            // null and the StreamReader constructor throws.
            using (var reader = new StreamReader(assembly.GetManifestResourceStream("Garmedor.Acmp.App.Resources.Licenses.txt")))
            {
                LicenseText = reader.ReadToEnd();
            }
        }
    }
}
