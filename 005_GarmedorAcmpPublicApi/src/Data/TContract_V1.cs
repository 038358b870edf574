using System;
using System.Collections.Generic;
using Garmedor.Acmp.Data;
// ReSharper disable InconsistentNaming
namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Provides data about an ACMP contract.
  /// </summary>
  /// <remarks>
  /// ACMP contracts provide functionality to store the
  /// start date / end date, terms, termination and further
  /// information about contracts in ACMP.
  /// 
  /// Contracts can be nested into a hierarchical structure.
  /// This allows to store sub-contracts for better / more
  /// detailed planning and managing contract data.
  /// </remarks>
  public class TContract_V1
  {
    /// <summary>Performs an implicit conversion from <see cref="TContract_V1" /> to <see cref="Contract" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator Contract(TContract_V1 right)
    {
      // Missing numeric and flag values become 0 or false here, so an omitted value and an
      // explicit zero or false reach the data model as the same thing. The operator reads every
      // property of right, so a null right throws before anything is built.
      return new Contract
      {
        ParentId = right.ParentId,
        Id = right.Id,
        Name = right.Name,
        Description = right.Description,
        FullPath = right.FullPath,
        Path = right.Path,
        ContractNumber = right.ContractNumber,
        ContractType = (ContractType)right.ContractType,
        Duration = right.Duration ?? 0,
        DurationTimeUnit = TimeUnitConversion.ToTimeUnit(right.DurationTimeUnit),
        ExtensionPeriod = right.ExtensionPeriod ?? 0,
        ExtensionPeriodTimeUnit = TimeUnitConversion.ToTimeUnit(right.ExtensionPeriodTimeUnit),
        IsAutoExtended = right.IsAutoExtended ?? false,
        IsTerminable = right.IsTerminable ?? false,
        IsTerminated = right.IsTerminated ?? false,
        ReasonForTermination = right.ReasonForTermination,
        Tags = right.Tags,
        TermOfNotice = right.TermOfNotice ?? 0,
        TermOfNoticeTimeUnit = TimeUnitConversion.ToTimeUnit(right.TermOfNoticeTimeUnit),
        State = ContractStateConversion.ToContractState(right.State),
        TerminationDeadLine = TerminationDeadLineConversion.ToTerminationDeadLine(right.TerminationDeadLine),
        ExpirationDate = right.ExpirationDate,
        StartDate = right.StartDate,
        TerminationDate = right.TerminationDate,
      };
    }

    #region Public properties 

    /// <summary>
    /// Tags, Name and the other reference-type properties are assigned as they are, so a null from
    /// the caller stays null in the resulting contract.
    /// </summary>
    public string Name { get; set; }

    public AcmpGuid Id { get; set; }

    public AcmpGuid ParentId { get; set; }

    public string Description { get; set; }

    public string FullPath { get; set; }

    public string Path { get; set; }

    public string ContractNumber { get; set; }

    public TContractState_V1? State { get; set; }

    /// <summary>
    /// An omitted ContractType converts to no contract type.
    /// </summary>
    public TContractType_V1 ContractType { get; set; }

    public List<string> Tags { get; set; }

    // Laufzeit
    public int? Duration { get; set; }

    /// <summary>
    /// Each time unit is converted separately from its amount, so a Duration can reach the model
    /// without a matching unit when only one of the two was sent.
    /// </summary>
    public TContractTimeUnit_V1? DurationTimeUnit { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? ExpirationDate { get; set; }

    public DateTime? TerminationDate { get; set; }

    // Vertragsverlängerung
    public bool? IsTerminable { get; set; }

    public bool? IsAutoExtended { get; set; }

    public int? ExtensionPeriod { get; set; }

    public TContractTimeUnit_V1? ExtensionPeriodTimeUnit { get; set; }

    public int? TermOfNotice { get; set; }

    public TContractTimeUnit_V1? TermOfNoticeTimeUnit { get; set; }

    // Vertragsbeendigung
    public bool? IsTerminated { get; set; }
    
    /// <summary>
    /// State and TerminationDeadLine go through their conversion helpers even when they are null,
    /// so those helpers decide what an omitted value means.
    /// </summary>
    public TContractTerminationDeadLineKind_V1? TerminationDeadLine { get; set; }

    public string ReasonForTermination { get; set; }

    #endregion Public properties 

    #region Ctor 

    /// <summary>
    /// Properties are only set through object initializers or by a deserializer, so this
    /// constructor leaves everything at its default.
    /// </summary>
    public TContract_V1()
    {
    }

    #endregion Ctor
  }
}
