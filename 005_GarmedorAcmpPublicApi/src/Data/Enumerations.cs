using Garmedor.Sis.Sics.Interfaces;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Defines the conditions on which a workflow or scheduled job is executed
    /// </summary>
    public enum TCondition_V1
    {
        /// <summary>
        /// Members take the values 0 to 16 in declaration order, so coStartInterval is 4, the
        /// number the comment on TStartIntervalStep_V1 refers to. Inserting or reordering members
        /// changes that number and every stored condition, so add new members only after
        /// coDateInterval.
        /// </summary>
        coStartUp,
        coTimeFrame,
        coLogIn,
        coConnect,
        /// <summary>
        /// Value 4 (coStartUp 0, coTimeFrame 1, coLogIn 2, coConnect 3). The interval step in
        /// TStartIntervalStep_V1 only applies with this condition.
        /// </summary>
        coStartInterval,
        coSpecificTime,
        coSpecificDate,
        coDayOfWeek,
        coDayOfMonth,
        coShutDown,
        coNow,
        coStartDate,
        coDelay,
        coLastDayOfMonth,
        coAfterReboot,
        coNetworkConnection,
        coDateInterval,
    }

    /// <summary>
    /// Used by APIContractRelations
    /// </summary>
    public enum TContractRelationKind_V1
    {
        /// <summary>
        /// rkSuccessor is 0 and the default. rkPredecessor is 1.
        /// </summary>
        rkSuccessor,
        rkPredecessor,
    }

    /// <summary>
    /// Used for APIContract
    /// </summary>
    public enum TContractState_V1
    {
        /// <summary>
        /// csActive is 0, the default of any enum field, so a contract state that is never assigned
        /// reads as active.
        /// </summary>
        csActive,
        csInactive
    }

    /// <summary>
    /// Used by APIContractTermination
    /// </summary>
    public enum TContractTerminationDeadLineKind_V1
    {
        /// <summary>
        /// tdEndOfMonth is 0 and the default. tdWithoutDelay is 3, so inserting before it shifts
        /// its number.
        /// </summary>
        tdEndOfMonth,
        td15thOfMonth,
        tdEndOfContractDuration,
        tdWithoutDelay
    }

    /// <summary>
    /// Used by APIContractTermination
    /// </summary>
    public enum TContractTimeUnit_V1
    {
        /// <summary>
        /// Implicit values: tuDays 0, tuWeeks 1, tuMonths 2, tuYears 3, from the shortest unit to
        /// the longest.
        /// </summary>
        tuDays,
        tuWeeks,
        tuMonths,
        tuYears
    }

    /// <summary>
    /// Describes which kind of input method be used in GUI and IS to edit CustomFields. Currently used in Incident / Problem / Change
    /// </summary>
    [Serializable]
    public enum TCustomFieldInputMethod_V1
    {
        /// <summary>
        /// One line text
        /// </summary>
        imText,
        /// <summary>
        /// Multiple line text
        /// </summary>
        imMemo,
        /// <summary>
        /// Dropdown menu, details defined in independent TCustomFieldComboItem_V1 record
        /// </summary>
        imComboBoxEditable,
        /// <summary>
        /// Check box editable  CheckboxEdit
        /// </summary>
        imCheckBox,
        /// <summary>
        /// Currency value
        /// </summary>
        imCurrency,
        /// <summary>
        /// IP version 4
        /// </summary>
        imIpV4,
        /// <summary>
        /// (Ganze) Zahl
        /// </summary>
        imInteger,
        /// <summary>
        /// Size in byte, e.g. fileSize, memory with postfix K, M, G
        /// </summary>
        imMemory,
        /// <summary>
        /// Date picker
        /// </summary>
        imDate,
        /// <summary>
        /// Dropdown menu, details defined in independent TCustomFieldComboItem_V1 record
        /// </summary>
        imComboBoxFixed,
        /// <summary>
        /// Time picker
        /// </summary>
        imTime,
        /// <summary>
        /// Floating point value
        /// </summary>
        imFloat,
        /// <summary>
        /// Date time picker (CXCalendarTimeEditor)
        /// </summary>
        imDateTime,
        /// <summary>
        /// IP version 6
        /// </summary>
        imIpV6,
        /// <summary>
        /// Any kind of URL
        /// </summary>
        imHyperLink
    }

    /// <summary>
    /// Used for APIDateInterval
    /// </summary>
    public enum TDateIntervalStart_V1
    {
        /// <summary>
        /// dsFirstDay is 0 and the default start of a date interval.
        /// </summary>
        dsFirstDay,
        dsLastDay,
    }

    /// <summary>
    /// Used for APIDateInterval
    /// </summary>
    public enum TDateIntervalUnit_V1
    {
        /// <summary>
        /// Implicit values: duMonth 0, duQuarter 1, duHalfYear 2, duYear 3. Members of
        /// TDelayUnit_V1 also use the prefix du, so the type name, not the prefix, tells them
        /// apart.
        /// </summary>
        duMonth,
        duQuarter,
        duHalfYear,
        duYear,
    }

    /// <summary>
    /// Used by APIDayOfMonth
    /// </summary>
    public enum TDayOccurrence_V1
    {
        /// <summary>
        /// First day in month
        /// </summary>
        doFirstInMonth,
        /// <summary>
        /// Second day in month
        /// </summary>
        doSecondInMonth,
        /// <summary>
        /// Third day in month
        /// </summary>
        doThirdInMonth,
        /// <summary>
        /// Fourth day in month
        /// </summary>
        doFourthInMonth,
        /// <summary>
        /// Last day in month
        /// </summary>
        doLastInMonth,
    }

    /// <summary>
    /// Indication of a time unit
    /// </summary>
    public enum TDelayUnit_V1
    {
        /// <summary>
        /// Implicit values: duMinute 0, duHour 1, duDay 2. The longest delay unit is a day.
        /// </summary>
        duMinute,
        duHour,
        duDay
    }

    /// <summary>
    /// Implicit values: KBArticle 0, License 1, Client 2, Asset 3, Contract 4. Append new
    /// categories at the end to keep existing numbers.
    /// </summary>
    public enum TDocumentCategory_V1
    {
        KBArticle,
        License,
        Client,
        Asset,
        Contract
    }

    /// <summary>
    /// Indication of the document source
    /// </summary>
    public enum TDocumentSource_V1
    {
        /// <summary>
        /// Absolut path of file. Also UNC and CIFS-pathes are accepted.
        /// </summary>
        FileRepository,
        /// <summary>
        /// Relativ path of file. The basis is subsequently determined by the Own settings
        /// in the table T_TSystem.
        /// </summary>
        FileLink,
        /// <summary>
        /// Hyperlink: For example an URL
        /// </summary>
        HyperLink,
        /// <summary>
        /// (A virtual file is a virtual directory for script files, grouped together in
        /// logical groups within the database. For example, you can create a virtual
        /// directory with the name "Scripts for AgentTask" and specify two scripts in this
        /// virtual directory, one of which is intended for Windows the other for Unix.
        /// </summary>
        VirtualFile
    }

    /// <summary>
    /// This enumeration is used for visualization of tickets which are nearly to the date of the requested response time or resolution time.
    /// Big round buttons also use this enumeration.
    /// </summary>
    public enum TDueStatus_V1
    {
        /// <summary>
        /// Pending is 0, so a due status that is never set reads as Pending.
        /// </summary>
        Pending,
        ReachedAndVariablesResolved,
        ReachedButVariablesUnresolved
    }

    /// <summary>
    /// TJobType enum for ACMP API
    /// </summary>
    public enum TJobType_V1
    {
        /// <summary>
        /// Values are explicit, so the order in source does not set them. Each number must stay
        /// unique and unchanged, and the next free value is 10.
        /// </summary>
        jtCCScript = 0,
        jtAgentTask = 1,
        jtClient = 2,
        jtWUM = 3,
        jtRolloutTemplate = 4,
        jtJobTemplate = 5,
        jtWumCollection = 6,
        jtManagedSoftware = 7,
        jtDefenderManagement = 8,
        /// <summary>
        /// Remote Update
        /// </summary>
        jtGateway = 9,
    };

    /// <summary>
    /// Implicit values: PerInstallation 0, PerPhysicalDevice 1, AdditionalVirtualInstallations 2.
    /// PerInstallation is the default when nothing is assigned.
    /// </summary>
    public enum TLicenseCalculationMethod_V2
    {
        /// <summary>
        /// 1) Per Installation: 3 purchased, 3 allowed installations. The current license requirement is calculated based on the number of installations.
        /// </summary>
        PerInstallation,
        /// <summary>
        /// 2) PerPhysicalDevice: 3 purchased, 3 allowed installations. The current license requirement is calculated based on the number of installations on physical devices. An installation on a virtual client is not counted.
        /// </summary>
        PerPhysicalDevice,
        /// <summary>
        /// 3) With additional virtual installations: 3 purchased, 4 allowed installations. The current license requirement is calculated based on the number of installations on physical devices. Installations on virtual clients are counted, but no issue is displayed. With this license type, the same number of virtual and real installations can never be reached.
        /// </summary>
        AdditionalVirtualInstallations
    }

    /// <summary>
    /// Full is 0 and therefore the default. Upgrade is 1.
    /// </summary>
    public enum TLicenseType_V2
    {
        Full,
        Upgrade,
    }

    /// <summary>
    /// Implicit values: lkLocation 0, lkBuilding 1, lkRoom 2, listed from the largest area to the
    /// smallest.
    /// </summary>
    public enum TLocationKind_V1
    {
        /// <summary>
        /// Section or part of a country
        /// </summary>
        lkLocation,
        /// <summary>
        /// Building, subclass of location
        /// </summary>
        lkBuilding,
        /// <summary>
        /// Room, subclass of a building
        /// </summary>
        lkRoom,
    }

    /// <summary>
    /// Indication of master data.
    /// </summary>
    public enum TMasterDataKind_V1
    {
        /// <summary>
        /// A record of Contact. A Contact desribes a physical person who works e.g. for a company.
        /// </summary>
        mdContact,
        /// <summary>
        /// A record of company. 
        /// </summary>
        mdCompany,
        /// <summary>
        /// A record of cost center. 
        /// </summary>
        mdCostCenter,
        /// <summary>
        /// A record of department. 
        /// </summary>
        mdDepartment,
        /// <summary>
        /// A record of contract. 
        /// </summary>
        mdContract,
        /// <summary>
        /// A record of location.
        /// </summary>
        mdLocation
    }

    /// <summary>
    /// This flag affects whether the client REST API is only activated or deactivated by the system
    /// </summary>
    public enum TNetworkConnectionOption_V1
    {
        /// <summary>
        /// All Connection-Types will activate the job
        /// </summary>
        ncIgnoreConnectionKind = 0x00,
        /// <summary>
        /// If the client accesses the network through a metered connection then the API will be activated, otherwise it will be inactivated.
        /// </summary>
        ncOnlyOnMeteredConnection = 0x01,
        /// <summary>
        /// Metered-Connection has to be deactivated.
        /// </summary>
        ncOnlyOnFullBandwidth = 0x02
    }

    /// <summary>
    /// Indication for RolloutTemplate
    /// </summary>
    public enum TPackageType_V1
    {
        /// <summary>
        /// Debian is a free operating system based on GNU/Linux.
        /// </summary>
        ptDebian,
        /// <summary>
        /// Red Hat Package Manager (RPM), is an open packaging system, RPM Package
        /// Manager for Linux.
        /// </summary>
        ptRPM,
    }

    /// <summary>
    /// The contact of APIPerson is 0=pcPhone or 1=pcEmail
    /// </summary>
    public enum TPreferedContactMethode
    {
        /// <summary>
        /// The summary above promises pcPhone = 0 and pcEmail = 1, so these two must keep their
        /// order.
        /// </summary>
        pcPhone,
        pcEmail
    }

    /// <summary>
    /// Defines the base of a query
    /// </summary>
    public enum TQueryBase_V1
    {
        /// <summary>
        /// Clients is 0 and therefore the default query base.
        /// </summary>
        Clients,
        HDContacts,
        AssetManagement,
        LicenseProducts,
        Licenses,
        Contracts
    }

    /// <summary>
    /// Used by TQueryField.cs. Holds the values which are stored in the
    /// TQueryField_V1.FieldType.
    /// For use in APIQueryField we us the name "FieldType"
    /// </summary>
    public enum TQueryFieldType_V1
    {
        /// <summary>
        /// Any floating point value or integer number
        /// </summary>
        qfNumber,
        /// <summary>
        /// Free entry
        /// </summary>
        qfString,
        /// <summary>
        /// Date and time.
        /// For use in APIQueryField we use the name "qfDateTime"
        /// </summary>
        qfDateTime,
        /// <summary>
        /// IPv4 or IPv6 address
        /// </summary>
        qfIP,
        /// <summary>
        /// Any number with memory like "1 KB"
        /// </summary>
        qfMemory,
        /// <summary>
        /// A complete document. Reference ID in T_TDocument
        /// </summary>
        qfMemo,
        /// <summary>
        /// A date picker
        /// </summary>
        qfDate,
        /// <summary>
        /// A time picker
        /// </summary>
        qfTime,
        /// <summary>
        /// A choice "yes/no"
        /// </summary>
        qfBoolean,
        /// <summary>
        /// An decimal value enriched with a currency
        /// </summary>
        qfCurrency,
        /// <summary>
        /// Percent
        /// </summary>
        qfPercent,
        /// <summary>
        /// Valid MAC address, e.g. 00-B0-D0-63-C2-26  or 00:B0:D0:63:C2:26
        /// </summary>
        qfMacAddress,
        /// <summary>
        /// Software version, e.g. Windows 50.21.30
        /// </summary>
        qfSoftwareVersion
    }

    /// <summary>
    /// Definition of the type of the query
    /// </summary>
    public enum TQueryKind_V1
    {
        /// <summary>
        /// Help desk query with additional possibilties, because the result is a list of helpdesk issues.
        /// </summary>
        qkHDQuery = 0,
        /// <summary>
        /// Incident-Problem-Change query, the result is a list of management cases.
        /// </summary>
        qkQuery = 1,
        /// <summary>
        /// Report: Not jet in use.
        /// </summary>
        qkReport = 2
    }

    /// <summary>
    /// Indication of a physical and abstract time unit
    /// </summary>
    public enum TResponseTimeKind_V1
    {
        /// <summary>
        /// Implicit values: Minutes 0, Hours 1, Days 2, Weeks 3. There is no unit longer than a
        /// week.
        /// </summary>
        Minutes,
        Hours,
        Days,
        Weeks,
    }

    /// <summary>
    /// This enum is used in TSISExportJob_V1. Please see also help of TJobType reference ID 40 StartHow.
    /// Valid with TCondition = 4 StartInterval
    /// </summary>
    public enum TStartIntervalStep_V1
    {
        /// <summary>
        /// Every  Minute  StartIntervalStepSize
        /// </summary>
        ivMinute,
        /// <summary>
        /// Every  Hour  StartIntervalStepSize
        /// </summary>
        ivHour,
        /// <summary>
        /// Every  Day  StartIntervalStepSize
        /// </summary>
        ivDay,
    }

    /// <summary>
    /// Describes which entity has created the ticket.
    /// </summary>
    public enum TTicketCreator_V1
    {
        /// <summary>
        /// Generates this ticket as ACMP-User
        /// </summary>
        tcACMPUser = 0,
        /// <summary>
        /// For decentral roll outs (in particular CentraDesk)
        /// </summary>
        tcEMail = 1,
        /// <summary>
        /// The ticket generator is the GarmedorProcessorUser who is logged in via HTTP-Token,
        /// e.g. a Self-Service-Role
        /// </summary>
        tcSelfService = 2,
        /// <summary>
        /// For tickets, make a ClientCommand
        /// </summary>
        tcClientCommand = 3,
        /// <summary>
        /// The ticket generator is the GarmedorProcessorUser who is logged in via OAuth 2.0 token,
        /// currently a Self-Service-Role
        /// </summary>
        tcPublicAPI = 4
    }

    /// <summary>
    /// Used by APITicketInfo.
    /// The states of trsNew, trsModified and trsRead are only valid for customers with own
    /// (static=true) Social Workers aka ACMP-users. For public tickets only the states
    /// trsNew and trsRead are used.
    /// </summary>
    public enum TTicketReadState_V1
    {
        /// <summary>
        /// The ticket has been released for a frontend user, who is not an ACMP-user,
        /// because the ticket is public, but the ticket ID has been read by an ACMP user.
        /// It always has the value GetTickets as their source and no value for the
        /// destination, because the destination user is not an ACMP user... and so on.
        /// </summary>
        trsNew,
        /// <summary>
        /// The ticket has been changed, but the update has not yet been read by the
        /// target user.
        /// </summary>
        trsModified,
        /// <summary>
        /// After a reading successfully, the value of TicketReadState is set to trsRead
        /// </summary>
        trsRead,
        /// <summary>
        /// The request for the ticketing state from Get-Tickets and WaitForTicketEvents
        /// has no prior entry in Table T_TTicketState.
        /// </summary>
        trsNone,
    }

    /// <summary>
    /// Indication of weekdays.
    /// </summary>
    public enum TWeekDay_V1
    {
        /// <summary>
        /// wdUndefined takes 0, so wdMonday is 1 and wdSunday is 7. A cast to System.DayOfWeek
        /// matches for Monday to Saturday, but wdSunday becomes the undefined value 7 and
        /// wdUndefined becomes Sunday (0).
        /// </summary>
        wdUndefined,
        /// <summary>
        /// Keep wdUndefined first, because every day's number depends on it.
        /// </summary>
        wdMonday,
        wdTuesday,
        wdWednesday,
        wdThursday,
        wdFriday,
        wdSaturday,
        wdSunday,
    }

    /// <summary>
    /// Used by APIDayOfWeek:
    /// Control whether the execution of a workflow/ scheduled job set at every week,
    /// or just at a specific day like "first Monday in month"
    /// </summary>
    public enum TWeekMode_V1
    {
        /// <summary>
        /// wmEveryWeek is 0 and the default, so a day-of-week setting with no mode runs every week.
        /// </summary>
        wmEveryWeek,
        wmSpecificOccurence,
    }
}
