/*
 * Describes one relation of the contract given by ContractId; its kind, state and both dates are
 * nullable, so each may be left unset.
 */
using System;
using System.Runtime.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "ContractRelationLink"
/// </summary>
public class TContractRelationLink_V1
{
    public string Id { get; set; }
    public string ContractId { get; set; }
    public TContractRelationKind_V1? RelationKind { get; set; }
    public string Name { get; set; }
    public TContractState_V1? ContractState { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? ExpirationDate { get; set; }
}
