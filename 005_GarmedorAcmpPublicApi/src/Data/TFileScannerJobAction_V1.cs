/*
 * Job action subtype that configures a file scan: which file extensions to scan, which directories
 * to skip, which drive kinds to include, and an optional IO limit.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "FileScannerJobAction"
/// </summary>
public class TFileScannerJobAction_V1 : TJobAction_V1
{
    public List<string> ScannedFileExtensions { get; set; }

    public List<string> DirectoryBlackList { get; set; }

    public bool ScanFixedDrives { get; set; }

    public bool ScanFixedUSBDrives { get; set; }

    public bool ScanRemovableDrives { get; set; }

    public bool ScanRemovableUSBDrives { get; set; }

    public bool HasIoLimit { get; set; }

    public long IoLimit { get; set; }
}
