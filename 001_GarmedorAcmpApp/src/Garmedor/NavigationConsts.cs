/*
 * Central string keys for navigation: page and dialog names, names of parameters passed along, and
 * a path separator, grouped into nested static classes by feature. Every member is const, so its
 * value is copied into each caller at compile time. Changing a value affects only code that is
 * rebuilt against it. The member name is no guide to the value. Several of them differ, and
 * members with the same name in different groups carry different strings.
 */
namespace Garmedor
{
    public static class NavigationConsts
    {
        /// <summary>
        /// PopLastStack holds the relative "../" segment, which Prism navigation URIs use to step
        /// back one page.
        /// </summary>
        public const string Navigation = "Nav";
        public const string Menu = "Menu";
        public const string PopLastStack = "../";

        /// <summary>
        /// Dialog keys. Here MultiselectDialog is "Multiselect" and SingleselectDialog is
        /// "Singleselect". These differ from the members of the same name in Parameters.
        /// </summary>
        public static class Dialogs
        {
            public const string MultiselectDialog = "Multiselect";
            public const string SingleselectDialog = "Singleselect";
            public const string CallContactDialog = "CallContactDialog";
            public const string MultiProgressDialog = "MultiProgressDialog";
            public const string ResponsibilityDialog = "ResponsibilityDialog";

        }

        /// <summary>
        /// Page keys, nested by feature. Within a feature, members such as Overview, Details,
        /// Select, New, Edit and Duplicate follow one naming scheme, but each value is written out,
        /// so a key cannot be derived from its member name.
        /// </summary>
        public static class Pages
        {
            public const string Login = "Login";
            public const string Scanner = "Scanner";
            public const string Dashboard = "Dashboard";

            /// <summary>
            /// The member name and the value disagree here: code calls this page
            /// ExtendedInformationDisplayPage, but its key is "MultipleErrorPage".
            /// </summary>
            public const string ExtendedInformationDisplayPage = "MultipleErrorPage";

            /// <summary>
            /// Besides the common set, asset pages have lend, return, documents, tickets, links and
            /// multi-edit keys, and every value contains "Asset".
            /// </summary>
            public static class Asset
            {
                public const string Overview = "Assets";
                public const string Details = "AssetDetails";
                public const string Edit = "EditAsset";
                public const string MultiEdit = "MultiEditAsset";
                public const string New = "NewAsset";
                public const string Duplicate = "DuplicateAsset";
                public const string Lend = "LendAsset";
                public const string Return = "ReturnAsset";
                public const string Documents = "AssetDocuments";
                public const string Tickets = "AssetTickets";
                public const string Links = "AssetLinks";
            }

            public static class AssetCollection
            {
                public const string Overview = "AssetCollections";
                public const string Details = "AssetCollectionDetails";
                public const string Select = "SelectAssetCollection";
            }

            public static class AssetType
            {
                public const string Overview = "AssetTypes";
                public const string Details = "AssetTypeDetails";
                public const string OrdinatedFields = "AssetTypeOrdinatedFields";
            }

            public static class Company
            {
                public const string Overview = "Companies";
                public const string Details = "CompanyDetails";
                /// <summary>
                /// The key is exactly "SelectCompanie", and every lookup must use that spelling.
                /// </summary>
                public const string Select = "SelectCompanie";
                public const string New = "NewCompany";
                public const string Edit = "EditCompany";
                public const string Duplicate = "DuplicateCompany";
            }

            public static class Contact
            {
                public const string Overview = "Contacts";
                public const string Details = "ContactDetails";
                public const string Select = "SelectContact";
                public const string New = "NewContact";
                public const string Edit = "EditContact";
                public const string Duplicate = "DuplicateContact";
            }

            public static class Contract
            {
                public const string Overview = "Contracts";
                public const string Details = "ContractDetails";
                public const string Select = "SelectContract";
            }

            public static class CostCenter
            {
                public const string Overview = "CostCenters";
                public const string Details = "CostCenterDetails";
                public const string Select = "SelectCostCenter";
                public const string Edit = "EditCostCenter";
                public const string Duplicate = "DuplicateCostCenter";
                public const string New = "NewCostCenter";
            }

            public static class Department
            {
                public const string Overview = "Departments";
                public const string Details = "DepartmentDetails";
                public const string Select = "SelectDepartment";
                public const string New = "NewDepartment";
                public const string Edit = "EditDepartment";
                /// <summary>
                /// The key is exactly "DuplicateDeparment", which differs from the pattern of the
                /// other Duplicate keys.
                /// </summary>
                public const string Duplicate = "DuplicateDeparment";
            }

            /// <summary>
            /// Document pages have no Overview or Select key, unlike most groups.
            /// </summary>
            public static class Document
            {
                public const string Details = "DocumentDetails";
                public const string Edit = "EditDocument";
                public const string New = "NewDocument";
            }

            /// <summary>
            /// Emails have only overview and details keys.
            /// </summary>
            public static class Email
            {
                public const string Overview = "Emails";
                public const string Details = "EmailDetails";
            }

            public static class FirstSteps
            {
                public const string PrivacyPolicy = "PrivacyPolicy";
                public const string ScanLogin = "ScanLogin";
            }
            public static class Helpdesk
            {
                public const string TextModules = "TextModules";
                public const string TextModulesDetails = "TextModulesDetails";
            }

            public static class Location
            {
                public const string Overview = "Locations";
                public const string Details = "LocationDetails";
                public const string Select = "SelectLocation";
                public const string New = "NewLocation";
                public const string Edit = "EditLocation";
                public const string Duplicate = "DuplicateLocation";
            }

            public static class MasterData
            {
                public const string SelectMembersOrContacts = "SelectMembersOrContacts";
            }

            /// <summary>
            /// Holds only "HelpdeskQueries". Parameters.Query is a separate key with the value
            /// "Query".
            /// </summary>
            public static class Query
            {
                public const string Helpdesk = "HelpdeskQueries";
            }

            /// <summary>
            /// PrivacyInformation and LicenseInformation map to the shorter keys "Privacy" and
            /// "License".
            /// </summary>
            public static class Settings
            {
                public const string Overview = "Settings";
                public const string InterfaceSettings = "InterfaceSettings";
                public const string LoggingSettings = "LoggingSettings";
                public const string LoginInformation = "LoginInformationSettings";
                public const string SecuritySettings = "SecuritySettings";
                public const string DeveloperSettings = "DeveloperSettings";
                public const string Support = "Support";
                public const string About = "About";
                public const string PrivacyInformation = "Privacy";
                public const string LicenseInformation = "License";
            }

            /// <summary>
            /// Ticket pages. Search has the bare value "Search" without a ticket prefix, and no
            /// other key in this class has that text.
            /// </summary>
            public static class TicketManagement
            {
                public const string Tickets = "Tickets";
                public const string Details = "TicketDetails";
                public const string Attachments = "TicketAttachments";
                public const string NewCost = "NewTicketCost";
                public const string Costs = "TicketCosts";
                public const string CostDetails = "TicketCostDetails";
                public const string AttachmentDetails = "TicketAttachmentDetails";
                public const string SelectAttachments = "SelectTicketAttachments";
                public const string Search = "Search";
                public const string New = "NewTicket";
                public const string Templates = "TicketTemplates";
                public const string Edit = "EditTicket";
                public const string Close = "CloseTicket";
                public const string EditCloseTicketComment = "EditCloseTicketComment";
                public const string TicketCommentDetails = "TicketCommentDetails";
                public const string NewTicketComment = "NewTicketComment";
                /// <summary>
                /// Two separate keys for the HTML editor, which differ only in the AsSave or AsOk
                /// suffix.
                /// </summary>
                public const string HtmlEditorAsSave = "HtmlEditorAsSave";
                public const string HtmlEditorAsOk = "HtmlEditorAsOk";
                public const string Assets = "TicketAssets";
                public const string LinkedTickets = "LinkedTickets";
                public const string WorkingTimes = "TicketWorkingTimes";
                public const string WorkingTimeDetails = "TicketWorkingTimeDetails";
                public const string NewWorkingTimes = "NewWorkingTimes";

                /// <summary>
                /// The nested groups hold one or two keys each. Among their values, only
                /// SelectTicketMerge and MergeTicketDetails mention tickets.
                /// </summary>
                public static class Assignee
                {
                    public const string Select = "SelectAssignee";
                }

                public static class Merge
                {
                    public const string Select = "SelectTicketMerge";
                    public const string Details = "MergeTicketDetails";
                }

                public static class Recipient
                {
                    public const string Select = "SelectRecipient";
                }

                public static class Resubmission
                {
                    public const string New = "NewResubmission";
                }

                public static class User
                {
                    public const string Select = "SelectUser";
                }
            }
        }

        /// <summary>
        /// Names of values passed along with navigation or dialogs. Parameters.Multiselect has the
        /// same text as Dialogs.MultiselectDialog, so a string alone does not tell whether it names
        /// a dialog or a parameter.
        /// </summary>
        public static class Parameters
        {
            public const string Id = "Id";
            public const string Ids = "Ids";
            public const string Details = "Details";
            public const string ExecuteSearch = "ExecuteSearch";
            public const string SelectContext = "SelectContext";
            public const string SelectedItem = "SelectedItem";
            public const string Invert = "Invert";
            public const string FromSelect = "FromSelect";
            public const string CompanyKindToShow = "CompanyKindToShow";
            public const string LocationKindsToShow = "LocationKindsToShow";
            public const string GoBack = "GoBack";
            public const string NavigatedBackAfterLogin = "NavigatedBackAfterLogin";
            public const string NavigateTo = "NavigateTo";
            public const string NavigatedFromDashboard = "NavigatedFromDashboard";
            /// <summary>
            /// This SingleselectDialog is "SingleselectDialog", while Dialogs.SingleselectDialog is
            /// "Singleselect". MultiselectDialog here is a third string, distinct from both
            /// Multiselect values.
            /// </summary>
            public const string SingleselectDialog = "SingleselectDialog";
            public const string Multiselect = "Multiselect";
            public const string MultiselectDialog = "MultiselectDialog";
            public const string AutoLogin = "AutoLogin";
            public const string SelectedTab = "SelectedTab";
            public const string ScanningResult = "ScanningResult";
            public const string DialogResult = "DialogResult";
            public const string Item = "Item";
            public const string Query = "Query";
            public const string ItemKind = "ItemKind";
            public const string EditMode = "EditMode";
            public const string Items = "Items";
            public const string Collection = "Collection";
            public const string Parent = "Parent";
            public const string Title = "Title";
            public const string Options = "Options";
            /// <summary>
            /// AddedItem and DeletedItem use the shorter values "Added" and "Deleted".
            /// </summary>
            public const string AddedItem = "Added";
            public const string FromType = "FromType";
            public const string DeletedItem = "Deleted";
            public const string Cancel = "Cancel";
            public const string CreateDuplicate = "CreateDuplicate";
            public const string Refresh = "Refresh";
            public const string HtmlDescription = "HtmlDescription";
            public const string PlaintextDescription = "PlaintextDescription";
            public const string EditHtml = "EditHtml";
            public const string NewAttachments = "NewAttachments";
            public const string TextModule = "TextModule";
            public const string PreserveState = "PreserveState";
            /// <summary>
            /// Both values use the MultipleErrorPage wording, matching
            /// Pages.ExtendedInformationDisplayPage rather than the member names.
            /// </summary>
            public const string ShowExtendedInformationDisplayPage = "ShowMultipleErrorPage";
            public const string ExtendedInformationDisplayContent = "MultipleErrorPageError";
            public const string SuccessfullyMergedTicket = "SuccessfullyMergedTicket";
        }

        /// <summary>
        /// Character between navigation path segments. For example, Navigation, '/' and
        /// Pages.Dashboard give "Nav/Dashboard".
        /// </summary>
        public static class Seperators
        {
            public const char NavigationSeperator = '/';
        }
    }
}
