/*
 * Job action subtype that adds a child execution id, message and error codes, and links to the
 * parent job and its execution.
 */
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "ChildJobAction"
/// </summary>
public class TChildJobAction_V1 : TJobAction_V1
{
    public string ChildExecId { get; set; }

    public int MessageCode { get; set; }

    public int ErrorCode { get; set; }

    public string ParentJobId { get; set; }

    public string ParentJobExecId { get; set; }
}
