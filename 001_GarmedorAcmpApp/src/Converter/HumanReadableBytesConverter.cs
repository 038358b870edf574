namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows a byte count with its unit, e.g. the size of the log files.
    /// </summary>
    public class HumanReadableBytesConverter : DocumentFileSizeWithSuffixConverter
    {
    }
}
