using System.Runtime.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "ContractContactLink"
/// </summary>
public class TContractContactLink_V1
{
    /// <summary>
    /// Ids are plain strings here, not AcmpGuid, so no format check applies to them.
    /// </summary>
    public string Id { get; set; }
    public string ContractId { get; set; }
    public string Responsibility { get; set; }
}
