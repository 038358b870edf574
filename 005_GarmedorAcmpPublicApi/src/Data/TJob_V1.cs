/*
 * Describes one job with its priority, start conditions and an action that may be any
 * TJobAction_V1 subtype.
 */
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "Job"
/// </summary>
public class TJob_V1
{
    public AcmpGuid Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public int Priority { get; set; }

    /// <summary>
    /// Starts as an empty list rather than null.
    /// </summary>
    public List<TStartCondition_V1> Conditions { get; set; } = [];

    public TJobAction_V1 JobAction { get; set; }

    public bool CanRunParallel { get; set; }

    public string ContentId { get; set; }

    public TAcmpItemKind_V1 JobKind { get; set; }
}
