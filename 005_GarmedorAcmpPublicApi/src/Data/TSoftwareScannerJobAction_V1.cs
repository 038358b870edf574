namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Settings of the software scanner job; when all flags are false, updates, system components
    /// and user-specific entries are all scanned.
    /// </summary>
    public class TSoftwareScannerJobAction_V1 : TJobAction_V1
    {
        /// <summary>
        /// If no specfic registry keys are set the scanner will scan all keys except ignored keys.
        /// These keys mostly contain copies of the registry keys and will ignore updates to software.
        /// Setting this parameter to true will ignore these keys and result in less
        /// cpu utilization and traffic of software-scan.
        /// use setting with care, because updates might not be shown correctly.
        /// </summary>
        public bool IgnoreUpdates { get; set; }

        /// <summary>
        /// By default system components are scanned.
        /// Software is indicated as system component, if
        /// "HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\AAA" has DWORD "SystemComponent" with value 1.
        /// Setting this to true will hide software that has set a true value for this key.
        /// </summary>
        public bool IgnoreSystemComponents { get; set; }

        /// <summary>
        /// True if uninstallation informations from user specific registry entries shall be read.
        /// False otherwise.
        /// </summary>
        public bool AllowReadUserRelatedData { get; set; }
    }
}
