/*
 * Links a contract, by id, to a named master-data entry; MasterDataKind is nullable, so it may be
 * left unset.
 */
using System.Runtime.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "ContractMasterDataLink"
/// </summary>
public class TContractMasterDataLink_V1
{
    public string Id { get; set; }
    public string ContractId { get; set; }
    public string Name { get; set; }
    public TMasterDataKind_V1? MasterDataKind { get; set; }
}
