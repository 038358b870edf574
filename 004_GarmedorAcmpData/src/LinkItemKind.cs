namespace Garmedor.Acmp.Data
{
    /// <summary>
    /// These values are probably stored, so they must never be renumbered. Add new kinds after
    /// Kiosk at 62 and up. None is 54, not 0.
    /// </summary>
    public enum LinkItemKind
    {
        HdQuery = 0, // HDAPhoto
        KbArticle = 1, // KBAEntry
        Query = 2, // Query
        Report = 3, // ReportTemplate
        CcScript = 4, // ClientCommand
        CcFunction = 5, //ClientCommandFunction
        HdTemplate = 6, //HDATemplate
        HdTicket = 7, //HDAFact
        Attachment = 8, //HDALogbookAttachment
        License = 9, //SWInstalled
        HdEscalation = 10,
        AgentTask = 11, //AgentTask
        Container = 12, //ContainerId 
        Client = 13, // Client
        TextModule = 14, // TextModules
        AcmpUser = 15, // AcmpUser
        Contact = 16, //ContactPersons
        BitLockerConfigurationProfile = 17, // BitLockerConfigurationProfiles
        SystemLog = 18, // SystemMessages
        JobLog = 19, // JobLogs
        Queue = 20, // Queues
        Wum = 21, // WumPatternFile
        OperatingSystem = 22, // OsDeployments
        AnswerFile =23, // OsAnswerFiles
        BootImage = 24, // OsIsoFile
        RolloutTemplate = 25, // OsRolloutTemplate
        Driver = 26, // OsDriverkits
        DriverPackage = 27, // OsDriverpackages
        JobTemplate = 28, // InstSetups
        ProductKey = 29, // LicenseKeyPackages
        Config = 30, // Config
        Asset = 31, // Assets
        AssetType = 32, // AssetTypes
        Location = 33, // Locations
        CostCenter = 34, // CostCenters
        Department = 35, // Departments
        Company = 36, // Companies
        Field = 37, // TableColumns
        AssetCollection = 38, // Collections
        Table = 39, // Tables
        WakeOnLan = 40, // WakeOnLanSchedules
        HdRules = 41, // HDARules
        Contract = 42, // Contracts
        LicenseProduct = 43, // LicenseProducts
        DetectionPattern = 44, // DetectionPatterns
        LicenseCoefficient = 45, // LicenseCoefficients
        ReportJob = 46, // ReportJob
        AcmpGroup = 47, // AcmpGroups
        Deployment = 48, // Deployments
        Avira = 49, // OTSESiteConfigurations
        AviraConfigurationProfile = 50, // OTSEConfigurationProfiles
        IpRange = 51, // IPRanges
        InstallationRule = 52, // SiteRule
        SpellCheck = 53, // DictionaryWords
        None = 54, // ""
        AviraScanCollection = 55, // OTSEScanCollections
        Tenant = 56, // TenantIds
        ManualClient = 57, // ManualClients
        WumCollection = 58, // WUpdatePatternCollections
        ManagedSoftware = 59, // Packages
        CustomImage = 60, // OsCustomIsoFile
        Kiosk = 61, // Kiosk
    }

}
