/*
 * Base job action; the XmlInclude attributes register its five subtypes, so the XML serializer can
 * write and read them wherever a TJobAction_V1 is declared, such as TJob_V1.JobAction.
 */
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "JobAction"
/// </summary>
[XmlType(TypeName = "TJobAction_V1")]
[XmlRoot(ElementName = "TJobAction_V1")]
[XmlInclude(typeof(TChildJobAction_V1))]
[XmlInclude(typeof(TScannerJobAction_V1))]
[XmlInclude(typeof(TFileScannerJobAction_V1))]
[XmlInclude(typeof(TOfflineScannerFileScannerJobAction_V1))]
[XmlInclude(typeof(TSoftwareScannerJobAction_V1))]
public class TJobAction_V1
{
    public string Name { get; set; }

    public string ContentId { get; set; }

    public string JobExecId { get; set; }

    public bool CanRunParallel { get; set; }

    public int TestRing { get; set; }
}
