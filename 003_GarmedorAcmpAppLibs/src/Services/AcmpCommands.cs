/*
 * Holds a fixed catalogue of command descriptors, each pairing a command name string with a list
 * of version numbers. Every member is a static readonly CommandVersion built once by an object
 * initializer, so all readers share the same instances. Nothing here selects or sends a command;
 * other code reads these fields. Several names carry two adjacent versions and some start above
 * version 1, so a list names exact versions rather than a range beginning at 1.
 */
namespace Garmedor.Acmp.App.Libs.Services
{
    using Garmedor.Acmp.Data;
    using System.Collections.Generic;

    /// <summary>
    /// A static class has no instances, and all these fields are initialised before any of them is
    /// first read. readonly fixes only the field reference: the CommandName setter used by the
    /// initializers and each mutable List&lt;int&gt; stay writable, and a change made through a
    /// field is seen by every reader of that field.
    /// </summary>
    public static class AcmpCommands
    {
        /// <summary>
        /// Single-version entries like this one hold exactly one number, so the first and the
        /// highest element of Versions are the same value, here 1.
        /// </summary>
        public static readonly CommandVersion DeleteAssets = new CommandVersion { CommandName = "DeleteAssets", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetAssetCollectionList = new CommandVersion { CommandName = "GetAssetCollectionList", Versions = new List<int> { 1 } };
        /// <summary>
        /// The list is {2} and not {1, 2}: it records only the version named, so a check for
        /// version 1 of GetAssetCollection finds nothing.
        /// </summary>
        public static readonly CommandVersion GetAssetCollection = new CommandVersion { CommandName = "GetAssetCollection", Versions = new List<int> { 2 } };
        /// <summary>
        /// Same rule with a higher number: only version 3 is listed for GetAssetList.
        /// </summary>
        public static readonly CommandVersion GetAssetList = new CommandVersion { CommandName = "GetAssetList", Versions = new List<int> { 3 } };
        public static readonly CommandVersion GetAssetCount = new CommandVersion { CommandName = "GetAssetCount", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetAcmpAppSettings = new CommandVersion { CommandName = "GetAcmpAppSettings", Versions = new List<int> { 1 } };
        /// <summary>
        /// Two versions in ascending order, 3 then 4. Every multi-version list here keeps that
        /// order, so the first element is the lowest version and the last the highest.
        /// </summary>
        public static readonly CommandVersion GetAsset = new CommandVersion { CommandName = "GetAsset", Versions = new List<int> { 3, 4 } };
        public static readonly CommandVersion GetAssetLinkListOfAsset = new CommandVersion { CommandName = "GetAssetLinkListOfAsset", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetAssetTypeList = new CommandVersion { CommandName = "GetAssetTypeList", Versions = new List<int> { 1 } };
        /// <summary>
        /// Each CommandName string matches its field name except in the lending pair further down,
        /// so code that looks a command up by string must use CommandName rather than the field
        /// name.
        /// </summary>
        public static readonly CommandVersion GetCommandVersions = new CommandVersion { CommandName = "GetCommandVersions", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetCompanyList = new CommandVersion { CommandName = "GetCompanyList", Versions = new List<int> { 1 } };
        /// <summary>
        /// SaveCompanyList at version 1 and SaveCompanies at version 2 are separate entries with
        /// separate names; version 2 is not in SaveCompanyList's list.
        /// </summary>
        public static readonly CommandVersion SaveCompanyList = new CommandVersion { CommandName = "SaveCompanyList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion SaveCompanies = new CommandVersion { CommandName = "SaveCompanies", Versions = new List<int> { 2 } };
        public static readonly CommandVersion GetCompany = new CommandVersion { CommandName = "GetCompany", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion GetContactList = new CommandVersion { CommandName = "GetContactList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetContact = new CommandVersion { CommandName = "GetContact", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion DeleteContacts = new CommandVersion { CommandName = "DeleteContacts", Versions = new List<int> { 1 } };
        /// <summary>
        /// SaveContacts lists 2 and 3, so version 1 of this name is absent.
        /// </summary>
        public static readonly CommandVersion SaveContacts = new CommandVersion { CommandName = "SaveContacts", Versions = new List<int> { 2, 3 } };
        public static readonly CommandVersion GetContractList = new CommandVersion { CommandName = "GetContractList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetContract = new CommandVersion { CommandName = "GetContract", Versions = new List<int> { 1 } };
        /// <summary>
        /// Cost centres, departments and locations follow one pattern: a list command at version 1,
        /// a get and a save at versions 1 and 2, and a delete at version 1.
        /// </summary>
        public static readonly CommandVersion GetCostCenterList = new CommandVersion { CommandName = "GetCostCenterList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetCostCenter = new CommandVersion { CommandName = "GetCostCenter", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion SaveCostCenters = new CommandVersion { CommandName = "SaveCostCenters", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion DeleteCostCenters = new CommandVersion { CommandName = "DeleteCostCenters", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetCustomFieldList = new CommandVersion { CommandName = "GetCustomFieldList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetDepartmentList = new CommandVersion { CommandName = "GetDepartmentList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetDepartment = new CommandVersion { CommandName = "GetDepartment", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion SaveDepartments = new CommandVersion { CommandName = "SaveDepartments", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion DeleteDepartments = new CommandVersion { CommandName = "DeleteDepartments", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetLocationList = new CommandVersion { CommandName = "GetLocationList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetLocation = new CommandVersion { CommandName = "GetLocation", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion SaveLocations = new CommandVersion { CommandName = "SaveLocations", Versions = new List<int> { 1, 2 } };
        public static readonly CommandVersion DeleteLocations = new CommandVersion { CommandName = "DeleteLocations", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetOwnUserRights = new CommandVersion { CommandName = "GetOwnUserRights", Versions = new List<int> { 1 } };
        /// <summary>
        /// No initializer here refers to another field, so the textual order of the fields, such as
        /// SaveAssets standing apart from the other asset entries, changes no value.
        /// </summary>
        public static readonly CommandVersion SaveAssets = new CommandVersion { CommandName = "SaveAssets", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetDataVersions = new CommandVersion { CommandName = "GetDataVersions", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetCommandSchemas = new CommandVersion { CommandName = "GetCommandSchemas", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetQueryList = new CommandVersion { CommandName = "GetQueryList", Versions = new List<int> { 1 } };
        /// <summary>
        /// GetTicketListByQuery at version 2 and GetTicketList at version 1 further down are
        /// distinct names, each with its own list.
        /// </summary>
        public static readonly CommandVersion GetTicketListByQuery = new CommandVersion { CommandName = "GetTicketListByQuery", Versions = new List<int> { 2 } };
        public static readonly CommandVersion MergeTickets = new CommandVersion { CommandName = "MergeTickets", Versions = new List<int> { 1 } };
        /// <summary>
        /// SaveTicket lists 3 and 4, the same pair as GetAsset, yet each field owns its own
        /// List&lt;int&gt; instance, so editing one list leaves the other unchanged.
        /// </summary>
        public static readonly CommandVersion SaveTicket = new CommandVersion { CommandName = "SaveTicket", Versions = new List<int> { 3, 4 } };
        /// <summary>
        /// The field names end in Command but the strings do not: LendAssetsCommand holds
        /// "LendAssets" and ReturnAssetsCommand holds "ReturnAssets".
        /// </summary>
        public static readonly CommandVersion LendAssetsCommand = new CommandVersion { CommandName = "LendAssets", Versions = new List<int> { 1 } };
        public static readonly CommandVersion ReturnAssetsCommand = new CommandVersion { CommandName = "ReturnAssets", Versions = new List<int> { 1 } };
        public static readonly CommandVersion SaveReminderOfTicket = new CommandVersion { CommandName = "SaveReminderOfTicket", Versions = new List<int> { 1 } };
        public static readonly CommandVersion DeleteReminderOfTicket = new CommandVersion { CommandName = "DeleteReminderOfTicket", Versions = new List<int> { 1 } };
        /// <summary>
        /// SaveTicketComment and GetTicketComment list only version 2, while GetTicketComments, a
        /// separate name ending in s, lists version 1.
        /// </summary>
        public static readonly CommandVersion SaveTicketComment = new CommandVersion { CommandName = "SaveTicketComment", Versions = new List<int> { 2 } };
        public static readonly CommandVersion DeleteTicketComment = new CommandVersion { CommandName = "DeleteTicketComment", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketComment = new CommandVersion { CommandName = "GetTicketComment", Versions = new List<int> { 2 } };
        public static readonly CommandVersion GetTicketComments = new CommandVersion { CommandName = "GetTicketComments", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketAttachments = new CommandVersion { CommandName = "GetTicketAttachments", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketList = new CommandVersion { CommandName = "GetTicketList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicket = new CommandVersion { CommandName = "GetTicket", Versions = new List<int> { 3 } };
        public static readonly CommandVersion GetHelpdeskSettings = new CommandVersion { CommandName = "GetHelpdeskSettings", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetAssigneeList = new CommandVersion { CommandName = "GetAssigneeList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion ReopenTicket = new CommandVersion { CommandName = "ReopenTicket", Versions = new List<int> { 1 } };
        public static readonly CommandVersion CloseTicket = new CommandVersion { CommandName = "CloseTicket", Versions = new List<int> { 1 } };
        /// <summary>
        /// GetCommentListOfTicket is its own entry beside GetTicketComments; both names are kept,
        /// each at version 1.
        /// </summary>
        public static readonly CommandVersion GetCommentListOfTicket = new CommandVersion { CommandName = "GetCommentListOfTicket", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketCategoryList = new CommandVersion { CommandName = "GetTicketCategoryList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketResolutionList = new CommandVersion { CommandName = "GetTicketResolutionList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketListOfAsset = new CommandVersion { CommandName = "GetTicketListOfAsset", Versions = new List<int> { 1 } };
        public static readonly CommandVersion SaveTicketWorkingTime = new CommandVersion { CommandName = "SaveTicketWorkingTime", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketWorkingTimeList = new CommandVersion { CommandName = "GetTicketWorkingTimeList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketCostList = new CommandVersion { CommandName = "GetTicketCostList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion SaveTicketCosts = new CommandVersion { CommandName = "SaveTicketCosts", Versions = new List<int> { 1 } };
        public static readonly CommandVersion LinkAssetsToTicket = new CommandVersion { CommandName = "LinkAssetsToTicket", Versions = new List<int> { 1 } };
        public static readonly CommandVersion LinkClientsToTicket = new CommandVersion { CommandName = "LinkClientsToTicket", Versions = new List<int> { 1 } };
        public static readonly CommandVersion LinkTicketsToTicket = new CommandVersion { CommandName = "LinkTicketsToTicket", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetLinkedTicketsOfTicket = new CommandVersion { CommandName = "GetLinkedTicketsOfTicket", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetEmailMonitorList = new CommandVersion { CommandName = "GetEmailMonitorList", Versions = new List<int> { 1 } };
        /// <summary>
        /// Like every Delete entry in this class, DeleteEmailMonitorList has only version 1.
        /// </summary>
        public static readonly CommandVersion DeleteEmailMonitorList = new CommandVersion { CommandName = "DeleteEmailMonitorList", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketWorkingTime = new CommandVersion { CommandName = "GetTicketWorkingTime", Versions = new List<int> { 1 } };
        /// <summary>
        /// The string spells ACMP in capitals, unlike Acmp in GetAcmpAppSettings; under default
        /// string equality these spellings differ, so the exact casing matters.
        /// </summary>
        public static readonly CommandVersion GetACMPServerInfo = new CommandVersion { CommandName = "GetACMPServerInfo", Versions = new List<int> { 1 } };
        public static readonly CommandVersion DeleteTicketAttachments = new CommandVersion { CommandName = "DeleteTicketAttachments", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetMasterDataSettings = new CommandVersion { CommandName = "GetMasterDataSettings", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetDocument = new CommandVersion { CommandName = "GetDocument", Versions = new List<int> { 1 } };
        public static readonly CommandVersion SaveTicketAttachments = new CommandVersion { CommandName = "SaveTicketAttachments", Versions = new List<int> { 1 } };
        public static readonly CommandVersion GetTicketTemplateList = new CommandVersion { CommandName = "GetTicketTemplateList", Versions = new List<int> { 1 } };
        /// <summary>
        /// From LendAssets onward every entry is at version 1 except SaveTicketComment and
        /// GetTicketComment at 2 and GetTicket at 3.
        /// </summary>
        public static readonly CommandVersion GetTicketFromTemplate = new CommandVersion { CommandName = "GetTicketFromTemplate", Versions = new List<int> { 1 } };
    }
}
