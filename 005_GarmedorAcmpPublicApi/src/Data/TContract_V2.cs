/*
 * Carries one contract: identity and hierarchy, validity dates, partner companies, lifecycle
 * state, duration, extension and notice terms, termination data, and lists linking documents,
 * beneficiaries, contact persons and related items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "Contract"
/// </summary>
public class TContract_V2
{
    public AcmpGuid Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public AcmpGuid ParentId { get; set; }

    public System.DateTime StartDate { get; set; }

    public System.DateTime ExpirationDate { get; set; }

    public TCompanyInfo_V1 ExternalContractPartner { get; set; }

    public TCompanyInfo_V1 InternalContractPartner { get; set; }

    public List<TDocumentLink_V1> DocumentLinks { get; set; }

    public string ContractNumber { get; set; }

    public TContractState_V1 State { get; set; }

    /// <summary>
    /// XmlArrayItem makes the XML serializer write each tag as an element named string inside Tags.
    /// </summary>
    [XmlArrayItem("string")]
    public List<string> Tags { get; set; }

    /// <summary>
    /// Read with DurationTimeUnit; ExtensionPeriod and TermOfNotice below are likewise each paired
    /// with their own time-unit field.
    /// </summary>
    public int Duration { get; set; }

    public TContractTimeUnit_V1 DurationTimeUnit { get; set; }

    public bool IsTerminable { get; set; }

    public bool IsAutoExtended { get; set; }

    public int ExtensionPeriod { get; set; }

    public TContractTimeUnit_V1 ExtensionPeriodTimeUnit { get; set; }

    public int TermOfNotice { get; set; }

    public TContractTimeUnit_V1 TermOfNoticeTimeUnit { get; set; }

    /// <summary>
    /// TerminationDeadLineConversion.ToTerminationDeadLine maps this kind to the internal
    /// TerminationDeadLine value, and falls back to EndOfContractDuration when the kind is null or
    /// unknown.
    /// </summary>
    public TContractTerminationDeadLineKind_V1 TerminationDeadLine { get; set; }

    public bool IsTerminated { get; set; }

    public System.DateTime TerminationDate { get; set; }

    public string ReasonForTermination { get; set; }

    public AcmpGuid ContractTypeId { get; set; }

    public TContractType_V1 ContractType { get; set; }

    public List<TContractMasterDataLink_V1> Beneficiaries { get; set; }

    public List<TContractContactLink_V1> ContactPersons { get; set; }

    public List<TContractRelationLink_V1> Relations { get; set; }

    public string Path { get; set; }

    public string FullPath { get; set; }
}
