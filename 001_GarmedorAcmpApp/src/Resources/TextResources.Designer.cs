namespace Garmedor.Acmp.App.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TextResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TextResources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garmedor.Acmp.App.Resources.TextResources", typeof(TextResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die About ähnelt.
        /// </summary>
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The action was aborted by the user. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorAbortedByUser {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorAbortedByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user is already logged in. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorAlreadyLoggedIn {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorAlreadyLoggedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A database error occurred on the server. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorDatabaseError {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The element already exists. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorElementAlreadyExists {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorElementAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The element is locked by another user. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorElementLockedByOtherUser {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorElementLockedByOtherUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The element was not found. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorElementNotFound {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorElementNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An internal server error occurred. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorInternalError {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorInternalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The request is invalid. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorInvalidRequest {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorInvalidRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The session is invalid. Please log in again. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorInvalidSessionID {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorInvalidSessionID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Requests from this outdated client are denied. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorLegacySenderDenied {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorLegacySenderDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The number of licensed users has been reached. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorLicenseAmountReached {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorLicenseAmountReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A login is required. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorLoginOrAuthedClientRequired {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorLoginOrAuthedClientRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The data has not changed. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorNoDataVersionChange {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorNoDataVersionChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You do not have enough rights for this action. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorNotEnoughRights {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorNotEnoughRights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OK ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorOK {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The operation was aborted. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorOperationAborted {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorOperationAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Requests from this IP address are refused. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorRefusedIpAddress {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorRefusedIpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A request is already in progress. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorRequestInProgress {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorRequestInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The result contains too many items. Please narrow the search. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorResultContainsTooManyItems {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorResultContainsTooManyItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connection to the server failed. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorServerConnectionFailed {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorServerConnectionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server is busy. Please try again later. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorServerIsBusy {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorServerIsBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The session has timed out. Please log in again. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorSessionTimedOut {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorSessionTimedOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user name or password is wrong. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorUserNamePasswordWrong {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorUserNamePasswordWrong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user is not licensed. ähnelt.
        /// </summary>
        public static string AcmpResultCode_ErrorUserNotLicensed {
            get {
                return ResourceManager.GetString("AcmpResultCode_ErrorUserNotLicensed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Also lend all assets of the selected collections? ähnelt.
        /// </summary>
        public static string AddAllAssetsFromCollections {
            get {
                return ResourceManager.GetString("AddAllAssetsFromCollections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Add tag ähnelt.
        /// </summary>
        public static string AddTag {
            get {
                return ResourceManager.GetString("AddTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None of the selected assets can be lent. ähnelt.
        /// </summary>
        public static string AllAssetsAreUnableToLend {
            get {
                return ResourceManager.GetString("AllAssetsAreUnableToLend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None of the selected assets can be returned. ähnelt.
        /// </summary>
        public static string AllAssetsAreUnableToReturn {
            get {
                return ResourceManager.GetString("AllAssetsAreUnableToReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The comment is already hidden in the self service. ähnelt.
        /// </summary>
        public static string AlreadyHiddenInSelfService {
            get {
                return ResourceManager.GetString("AlreadyHiddenInSelfService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The comment is already visible in the self service. ähnelt.
        /// </summary>
        public static string AlreadyVisibleInSelfService {
            get {
                return ResourceManager.GetString("AlreadyVisibleInSelfService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An unspecified error occurred. ähnelt.
        /// </summary>
        public static string AppErrorCode_ErrorUnspecified {
            get {
                return ResourceManager.GetString("AppErrorCode_ErrorUnspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Application ähnelt.
        /// </summary>
        public static string Application {
            get {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ascending ähnelt.
        /// </summary>
        public static string Ascending {
            get {
                return ResourceManager.GetString("Ascending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Asset collections ähnelt.
        /// </summary>
        public static string AssetCollections {
            get {
                return ResourceManager.GetString("AssetCollections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Asset management ähnelt.
        /// </summary>
        public static string AssetManagement {
            get {
                return ResourceManager.GetString("AssetManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Assets ähnelt.
        /// </summary>
        public static string Assets {
            get {
                return ResourceManager.GetString("Assets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Asset types ähnelt.
        /// </summary>
        public static string AssetTypes {
            get {
                return ResourceManager.GetString("AssetTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Assign to me ähnelt.
        /// </summary>
        public static string AssignToMe {
            get {
                return ResourceManager.GetString("AssignToMe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Attachments ähnelt.
        /// </summary>
        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basic fields ähnelt.
        /// </summary>
        public static string BasicFieldInformation_Title {
            get {
                return ResourceManager.GetString("BasicFieldInformation_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basic fields ähnelt.
        /// </summary>
        public static string BasicFields {
            get {
                return ResourceManager.GetString("BasicFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BCC ähnelt.
        /// </summary>
        public static string BCCInline {
            get {
                return ResourceManager.GetString("BCCInline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Belongs to ähnelt.
        /// </summary>
        public static string BelongsTo {
            get {
                return ResourceManager.GetString("BelongsTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cancel ähnelt.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The selected contacts are system users and cannot be deleted. ähnelt.
        /// </summary>
        public static string CantDelete_OnlyAcmpUserContacts_Selected {
            get {
                return ResourceManager.GetString("CantDelete_OnlyAcmpUserContacts_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The asset cannot be edited because its custom fields could not be loaded. ähnelt.
        /// </summary>
        public static string CantEditAssetWithNotLoadedCustomFields {
            get {
                return ResourceManager.GetString("CantEditAssetWithNotLoadedCustomFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Take photo ähnelt.
        /// </summary>
        public static string Capture {
            get {
                return ResourceManager.GetString("Capture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Category ähnelt.
        /// </summary>
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CC ähnelt.
        /// </summary>
        public static string CCInline {
            get {
                return ResourceManager.GetString("CCInline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Certificate fingerprint: {0} ähnelt.
        /// </summary>
        public static string CertFingerprint {
            get {
                return ResourceManager.GetString("CertFingerprint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ticket ähnelt.
        /// </summary>
        public static string CloseTicket {
            get {
                return ResourceManager.GetString("CloseTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The ticket cannot be closed until all required custom fields are filled. ähnelt.
        /// </summary>
        public static string CloseTicketMissingRequiredFields {
            get {
                return ResourceManager.GetString("CloseTicketMissingRequiredFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Comment ähnelt.
        /// </summary>
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Companies ähnelt.
        /// </summary>
        public static string Companies {
            get {
                return ResourceManager.GetString("Companies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} of the {1} selected contacts are system users and cannot be deleted. Delete the other {2} contacts? ähnelt.
        /// </summary>
        public static string Confirmation_DeleteContact_Deletable {
            get {
                return ResourceManager.GetString("Confirmation_DeleteContact_Deletable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Confirmation needed ähnelt.
        /// </summary>
        public static string ConfirmationNeeded {
            get {
                return ResourceManager.GetString("ConfirmationNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to clear the log? ähnelt.
        /// </summary>
        public static string ConfirmationNeeded_ClearLog {
            get {
                return ResourceManager.GetString("ConfirmationNeeded_ClearLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to delete {0}? ähnelt.
        /// </summary>
        public static string ConfirmationNeeded_DeleteItem {
            get {
                return ResourceManager.GetString("ConfirmationNeeded_DeleteItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to delete {0} items? ähnelt.
        /// </summary>
        public static string ConfirmationNeeded_DeleteItems {
            get {
                return ResourceManager.GetString("ConfirmationNeeded_DeleteItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to delete "{0}" and all its subelements? ähnelt.
        /// </summary>
        public static string ConfirmationNeeded_DeleteItemWithSubitems {
            get {
                return ResourceManager.GetString("ConfirmationNeeded_DeleteItemWithSubitems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to delete the resubmission? ähnelt.
        /// </summary>
        public static string ConfirmationNeeded_DeleteResubmission {
            get {
                return ResourceManager.GetString("ConfirmationNeeded_DeleteResubmission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to delete all trusted certificates? ähnelt.
        /// </summary>
        public static string ConfirmationNeeded_DeleteTrustedCertificates {
            get {
                return ResourceManager.GetString("ConfirmationNeeded_DeleteTrustedCertificates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to merge the tickets? ähnelt.
        /// </summary>
        public static string ConfirmationNeeded_MergeTicket {
            get {
                return ResourceManager.GetString("ConfirmationNeeded_MergeTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do you really want to close the app? ähnelt.
        /// </summary>
        public static string ConfirmCloseMessage {
            get {
                return ResourceManager.GetString("ConfirmCloseMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The new file has a different extension. Replace the file content anyway? ähnelt.
        /// </summary>
        public static string ConfirmFileContentReplacement {
            get {
                return ResourceManager.GetString("ConfirmFileContentReplacement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The domain user is not in the access group. ähnelt.
        /// </summary>
        public static string ConnectionFailed_ADUserNotInAccessGroup {
            get {
                return ResourceManager.GetString("ConnectionFailed_ADUserNotInAccessGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The domain does not exist. ähnelt.
        /// </summary>
        public static string ConnectionFailed_DomainDoesNotExist {
            get {
                return ResourceManager.GetString("ConnectionFailed_DomainDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The domain is configured more than once on the server. ähnelt.
        /// </summary>
        public static string ConnectionFailed_DomainDuplicated {
            get {
                return ResourceManager.GetString("ConnectionFailed_DomainDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server is not available. ähnelt.
        /// </summary>
        public static string ConnectionFailed_EndpointNotAvailable {
            get {
                return ResourceManager.GetString("ConnectionFailed_EndpointNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connection failed. ähnelt.
        /// </summary>
        public static string ConnectionFailed_Error {
            get {
                return ResourceManager.GetString("ConnectionFailed_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user name or password is wrong. ähnelt.
        /// </summary>
        public static string ConnectionFailed_IncorrectCredentials {
            get {
                return ResourceManager.GetString("ConnectionFailed_IncorrectCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Your IP address is blocked by the server. ähnelt.
        /// </summary>
        public static string ConnectionFailed_IpBlocked {
            get {
                return ResourceManager.GetString("ConnectionFailed_IpBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The login failed. ähnelt.
        /// </summary>
        public static string ConnectionFailed_NotAuthenticated {
            get {
                return ResourceManager.GetString("ConnectionFailed_NotAuthenticated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user is not authorized. ähnelt.
        /// </summary>
        public static string ConnectionFailed_NotAuthorized {
            get {
                return ResourceManager.GetString("ConnectionFailed_NotAuthorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user lacks the following rights: {0} ähnelt.
        /// </summary>
        public static string ConnectionFailed_NotAuthorizedA {
            get {
                return ResourceManager.GetString("ConnectionFailed_NotAuthorizedA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server refused the connection. ähnelt.
        /// </summary>
        public static string ConnectionFailed_Refused {
            get {
                return ResourceManager.GetString("ConnectionFailed_Refused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server could not check the login with the domain. ähnelt.
        /// </summary>
        public static string ConnectionFailed_RemoteAuthenticationError {
            get {
                return ResourceManager.GetString("ConnectionFailed_RemoteAuthenticationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die See the log for details. ähnelt.
        /// </summary>
        public static string ConnectionFailed_SeeLogForDetails {
            get {
                return ResourceManager.GetString("ConnectionFailed_SeeLogForDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connection timed out. ähnelt.
        /// </summary>
        public static string ConnectionFailed_Timeout {
            get {
                return ResourceManager.GetString("ConnectionFailed_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user is disabled. ähnelt.
        /// </summary>
        public static string ConnectionFailed_UserDisabled {
            get {
                return ResourceManager.GetString("ConnectionFailed_UserDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contact ähnelt.
        /// </summary>
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The contact has no phone number. ähnelt.
        /// </summary>
        public static string ContactHasNoPhone {
            get {
                return ResourceManager.GetString("ContactHasNoPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contact persons ähnelt.
        /// </summary>
        public static string ContactPersons {
            get {
                return ResourceManager.GetString("ContactPersons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contacts ähnelt.
        /// </summary>
        public static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contract ähnelt.
        /// </summary>
        public static string Contract {
            get {
                return ResourceManager.GetString("Contract", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contracts ähnelt.
        /// </summary>
        public static string Contracts {
            get {
                return ResourceManager.GetString("Contracts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy asset ähnelt.
        /// </summary>
        public static string CopyAsset {
            get {
                return ResourceManager.GetString("CopyAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy contact ähnelt.
        /// </summary>
        public static string CopyContact {
            get {
                return ResourceManager.GetString("CopyContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy cost center ähnelt.
        /// </summary>
        public static string CopyCostCenter {
            get {
                return ResourceManager.GetString("CopyCostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy department ähnelt.
        /// </summary>
        public static string CopyDepartment {
            get {
                return ResourceManager.GetString("CopyDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy location ähnelt.
        /// </summary>
        public static string CopyLocation {
            get {
                return ResourceManager.GetString("CopyLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cost center ähnelt.
        /// </summary>
        public static string CostCenter {
            get {
                return ResourceManager.GetString("CostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cost centers ähnelt.
        /// </summary>
        public static string CostCenters {
            get {
                return ResourceManager.GetString("CostCenters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invalid custom fields ähnelt.
        /// </summary>
        public static string CoustomFieldsInvalid {
            get {
                return ResourceManager.GetString("CoustomFieldsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create attachments ähnelt.
        /// </summary>
        public static string CreateAttachments {
            get {
                return ResourceManager.GetString("CreateAttachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Created ähnelt.
        /// </summary>
        public static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Custom fields ähnelt.
        /// </summary>
        public static string CustomFields {
            get {
                return ResourceManager.GetString("CustomFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The custom fields of the asset could not be loaded. ähnelt.
        /// </summary>
        public static string CustomFieldsNotLoadedInAssetDetails {
            get {
                return ResourceManager.GetString("CustomFieldsNotLoadedInAssetDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die On iOS the dark mode follows the system settings. ähnelt.
        /// </summary>
        public static string DarkModeSettingsiOS {
            get {
                return ResourceManager.GetString("DarkModeSettingsiOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dashboard ähnelt.
        /// </summary>
        public static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date ähnelt.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default query ähnelt.
        /// </summary>
        public static string DefaultQuery {
            get {
                return ResourceManager.GetString("DefaultQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Department ähnelt.
        /// </summary>
        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Departments ähnelt.
        /// </summary>
        public static string Departments {
            get {
                return ResourceManager.GetString("Departments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die descending ähnelt.
        /// </summary>
        public static string Descending {
            get {
                return ResourceManager.GetString("Descending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Description ähnelt.
        /// </summary>
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Developer mode activated. ähnelt.
        /// </summary>
        public static string DeveloperModeActivated {
            get {
                return ResourceManager.GetString("DeveloperModeActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Developer settings ähnelt.
        /// </summary>
        public static string DeveloperSettings {
            get {
                return ResourceManager.GetString("DeveloperSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Documents ähnelt.
        /// </summary>
        public static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The download failed. ähnelt.
        /// </summary>
        public static string DownloadFailed {
            get {
                return ResourceManager.GetString("DownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download new version ähnelt.
        /// </summary>
        public static string DownloadNewVersion {
            get {
                return ResourceManager.GetString("DownloadNewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copy company ähnelt.
        /// </summary>
        public static string DuplicateCompany {
            get {
                return ResourceManager.GetString("DuplicateCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duration ähnelt.
        /// </summary>
        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit asset ähnelt.
        /// </summary>
        public static string EditAsset {
            get {
                return ResourceManager.GetString("EditAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit company ähnelt.
        /// </summary>
        public static string EditCompany {
            get {
                return ResourceManager.GetString("EditCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit contact ähnelt.
        /// </summary>
        public static string EditContact {
            get {
                return ResourceManager.GetString("EditContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit cost center ähnelt.
        /// </summary>
        public static string EditCostCenter {
            get {
                return ResourceManager.GetString("EditCostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit department ähnelt.
        /// </summary>
        public static string EditDepartment {
            get {
                return ResourceManager.GetString("EditDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit description ähnelt.
        /// </summary>
        public static string EditDescription {
            get {
                return ResourceManager.GetString("EditDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit document ähnelt.
        /// </summary>
        public static string EditDocument {
            get {
                return ResourceManager.GetString("EditDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit location ähnelt.
        /// </summary>
        public static string EditLocation {
            get {
                return ResourceManager.GetString("EditLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit ticket ähnelt.
        /// </summary>
        public static string EditTicket {
            get {
                return ResourceManager.GetString("EditTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit ticket cost ähnelt.
        /// </summary>
        public static string EditTicketCost {
            get {
                return ResourceManager.GetString("EditTicketCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Edit resubmission ähnelt.
        /// </summary>
        public static string EditTicketResubmission {
            get {
                return ResourceManager.GetString("EditTicketResubmission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-mail ähnelt.
        /// </summary>
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-mail monitor ähnelt.
        /// </summary>
        public static string EmailMonitor {
            get {
                return ResourceManager.GetString("EmailMonitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Empty ticket ähnelt.
        /// </summary>
        public static string EmptyTicket {
            get {
                return ResourceManager.GetString("EmptyTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End date ähnelt.
        /// </summary>
        public static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error ähnelt.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Asset already lent ähnelt.
        /// </summary>
        public static string Error_AlreadyLentAsset {
            get {
                return ResourceManager.GetString("Error_AlreadyLentAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The asset is already lent and cannot be lent again. ähnelt.
        /// </summary>
        public static string Error_AlreadyLentAsset_Msg {
            get {
                return ResourceManager.GetString("Error_AlreadyLentAsset_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The subelements could not be loaded. ähnelt.
        /// </summary>
        public static string Error_DuringLoading_SubordinatedItems {
            get {
                return ResourceManager.GetString("Error_DuringLoading_SubordinatedItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The page could not be opened. ähnelt.
        /// </summary>
        public static string Error_DuringNavigation {
            get {
                return ResourceManager.GetString("Error_DuringNavigation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The estimated return date must not be before the lend date. ähnelt.
        /// </summary>
        public static string Error_EstimatedReturnDateBeforeLendDate {
            get {
                return ResourceManager.GetString("Error_EstimatedReturnDateBeforeLendDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The HTML content is invalid. ähnelt.
        /// </summary>
        public static string Error_InvalidHtml {
            get {
                return ResourceManager.GetString("Error_InvalidHtml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The phone number is invalid. ähnelt.
        /// </summary>
        public static string Error_InvalidPhoneNumber {
            get {
                return ResourceManager.GetString("Error_InvalidPhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value is invalid. ähnelt.
        /// </summary>
        public static string Error_InvalidValue {
            get {
                return ResourceManager.GetString("Error_InvalidValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server does not offer a command that this function needs. ähnelt.
        /// </summary>
        public static string Error_MandatoryCommand {
            get {
                return ResourceManager.GetString("Error_MandatoryCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user lacks the visibilities the app needs. ähnelt.
        /// </summary>
        public static string Error_NeccessaryVisibilitiesNotMet {
            get {
                return ResourceManager.GetString("Error_NeccessaryVisibilitiesNotMet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please choose an assignee. ähnelt.
        /// </summary>
        public static string Error_NoEmptyAssignee {
            get {
                return ResourceManager.GetString("Error_NoEmptyAssignee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The comment must not be empty. ähnelt.
        /// </summary>
        public static string Error_NoEmptyComment {
            get {
                return ResourceManager.GetString("Error_NoEmptyComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please choose a contact. ähnelt.
        /// </summary>
        public static string Error_NoEmptyContact {
            get {
                return ResourceManager.GetString("Error_NoEmptyContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please enter a date. ähnelt.
        /// </summary>
        public static string Error_NoEmptyDate {
            get {
                return ResourceManager.GetString("Error_NoEmptyDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The keywords must not be empty. ähnelt.
        /// </summary>
        public static string Error_NoEmptyKeywords {
            get {
                return ResourceManager.GetString("Error_NoEmptyKeywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The subject must not be empty. ähnelt.
        /// </summary>
        public static string Error_NoEmptySubject {
            get {
                return ResourceManager.GetString("Error_NoEmptySubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Asset not lent ähnelt.
        /// </summary>
        public static string Error_NotLentAsset {
            get {
                return ResourceManager.GetString("Error_NotLentAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The asset is not lent and cannot be returned. ähnelt.
        /// </summary>
        public static string Error_NotLentAsset_Msg {
            get {
                return ResourceManager.GetString("Error_NotLentAsset_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None of the selected assets is lent. ähnelt.
        /// </summary>
        public static string Error_NotLentAssets_Msg {
            get {
                return ResourceManager.GetString("Error_NotLentAssets_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This function is not supported by the device. ähnelt.
        /// </summary>
        public static string Error_NotSupportedByDevice {
            get {
                return ResourceManager.GetString("Error_NotSupportedByDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You have no visibility on the type of this asset. ähnelt.
        /// </summary>
        public static string Error_NoVisibilityOnAssetType {
            get {
                return ResourceManager.GetString("Error_NoVisibilityOnAssetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The return date must not be before the lend date. ähnelt.
        /// </summary>
        public static string Error_ReturnDateBeforeLentDate {
            get {
                return ResourceManager.GetString("Error_ReturnDateBeforeLentDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The collection could not be selected. ähnelt.
        /// </summary>
        public static string Error_SelectCollection {
            get {
                return ResourceManager.GetString("Error_SelectCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The contact could not be selected. ähnelt.
        /// </summary>
        public static string Error_SelectContact {
            get {
                return ResourceManager.GetString("Error_SelectContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An unknown error occurred. ähnelt.
        /// </summary>
        public static string Error_Unknown {
            get {
                return ResourceManager.GetString("Error_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server does not offer all commands the app uses. Some functions are not available. ähnelt.
        /// </summary>
        public static string Error_UsedCommand {
            get {
                return ResourceManager.GetString("Error_UsedCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user is no longer logged in. ähnelt.
        /// </summary>
        public static string Error_UserNotAuthentificatedAnymore {
            get {
                return ResourceManager.GetString("Error_UserNotAuthentificatedAnymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error code ähnelt.
        /// </summary>
        public static string ErrorCode {
            get {
                return ResourceManager.GetString("ErrorCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Escalation ähnelt.
        /// </summary>
        public static string Escalation {
            get {
                return ResourceManager.GetString("Escalation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die File extension does not match ähnelt.
        /// </summary>
        public static string FileExtensionDoesNotMatch {
            get {
                return ResourceManager.GetString("FileExtensionDoesNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die File size ähnelt.
        /// </summary>
        public static string FileSize {
            get {
                return ResourceManager.GetString("FileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The file is too big. ähnelt.
        /// </summary>
        public static string FileTooBig {
            get {
                return ResourceManager.GetString("FileTooBig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Financed ähnelt.
        /// </summary>
        public static string Financed {
            get {
                return ResourceManager.GetString("Financed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die From template ähnelt.
        /// </summary>
        public static string FromTemplate {
            get {
                return ResourceManager.GetString("FromTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die General ähnelt.
        /// </summary>
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Has installed ähnelt.
        /// </summary>
        public static string HasInstalled {
            get {
                return ResourceManager.GetString("HasInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Helpdesk ähnelt.
        /// </summary>
        public static string Helpdesk {
            get {
                return ResourceManager.GetString("Helpdesk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Assets marked like this belong to an asset collection. ähnelt.
        /// </summary>
        public static string InCollectionLegend {
            get {
                return ResourceManager.GetString("InCollectionLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The app could not be initialized. ähnelt.
        /// </summary>
        public static string InitializationFailed {
            get {
                return ResourceManager.GetString("InitializationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Insert image ähnelt.
        /// </summary>
        public static string InsertImage {
            get {
                return ResourceManager.GetString("InsertImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installed in ähnelt.
        /// </summary>
        public static string InstalledIn {
            get {
                return ResourceManager.GetString("InstalledIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The e-mail address is invalid. ähnelt.
        /// </summary>
        public static string InvalidMail {
            get {
                return ResourceManager.GetString("InvalidMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inventory number ähnelt.
        /// </summary>
        public static string InventoryNumber {
            get {
                return ResourceManager.GetString("InventoryNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last modified ähnelt.
        /// </summary>
        public static string LastModified {
            get {
                return ResourceManager.GetString("LastModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leased ähnelt.
        /// </summary>
        public static string Leased {
            get {
                return ResourceManager.GetString("Leased", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lend asset ähnelt.
        /// </summary>
        public static string LendAsset {
            get {
                return ResourceManager.GetString("LendAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lend collection ähnelt.
        /// </summary>
        public static string LendCollection {
            get {
                return ResourceManager.GetString("LendCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Assets marked like this are linked to other assets. ähnelt.
        /// </summary>
        public static string LinkedAssetLegend {
            get {
                return ResourceManager.GetString("LinkedAssetLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linked assets ähnelt.
        /// </summary>
        public static string LinkedAssets {
            get {
                return ResourceManager.GetString("LinkedAssets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Location ähnelt.
        /// </summary>
        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Locations ähnelt.
        /// </summary>
        public static string Locations {
            get {
                return ResourceManager.GetString("Locations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logging ähnelt.
        /// </summary>
        public static string Logging {
            get {
                return ResourceManager.GetString("Logging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login information ähnelt.
        /// </summary>
        public static string LoginInformation {
            get {
                return ResourceManager.GetString("LoginInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The e-mail address is already in the list. ähnelt.
        /// </summary>
        public static string MailAlreadyInList {
            get {
                return ResourceManager.GetString("MailAlreadyInList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Main level ähnelt.
        /// </summary>
        public static string MainLevel {
            get {
                return ResourceManager.GetString("MainLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mandatory ähnelt.
        /// </summary>
        public static string Mandatory {
            get {
                return ResourceManager.GetString("Mandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The following mandatory fields have no value: {0} ähnelt.
        /// </summary>
        public static string MandatoryFieldsMissingValue {
            get {
                return ResourceManager.GetString("MandatoryFieldsMissingValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please fill in all mandatory fields. ähnelt.
        /// </summary>
        public static string MandatoryFieldsNotFilled_Text {
            get {
                return ResourceManager.GetString("MandatoryFieldsNotFilled_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mandatory fields missing ähnelt.
        /// </summary>
        public static string MandatoryFieldsNotFilled_Title {
            get {
                return ResourceManager.GetString("MandatoryFieldsNotFilled_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manufacturer ähnelt.
        /// </summary>
        public static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Master data ähnelt.
        /// </summary>
        public static string MasterData {
            get {
                return ResourceManager.GetString("MasterData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Members ähnelt.
        /// </summary>
        public static string Members {
            get {
                return ResourceManager.GetString("Members", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server does not offer the command for this function. ähnelt.
        /// </summary>
        public static string MissingCommand {
            get {
                return ResourceManager.GetString("MissingCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The management server does not support file transfer. Attachments and documents cannot be up- or downloaded. ähnelt.
        /// </summary>
        public static string MissingCommands_Filetransfer_Acmp {
            get {
                return ResourceManager.GetString("MissingCommands_Filetransfer_Acmp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The router does not support file transfer. Attachments and documents cannot be up- or downloaded. ähnelt.
        /// </summary>
        public static string MissingCommands_Filetransfer_Sics {
            get {
                return ResourceManager.GetString("MissingCommands_Filetransfer_Sics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server lacks these commands or versions; the functions that use them are not available: ähnelt.
        /// </summary>
        public static string MissingCommands_MoreInfoText {
            get {
                return ResourceManager.GetString("MissingCommands_MoreInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Missing server functions ähnelt.
        /// </summary>
        public static string MissingCommands_Title {
            get {
                return ResourceManager.GetString("MissingCommands_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Missing mandatory command ähnelt.
        /// </summary>
        public static string MissingMandatory {
            get {
                return ResourceManager.GetString("MissingMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The parent element is missing. ähnelt.
        /// </summary>
        public static string MissingParent {
            get {
                return ResourceManager.GetString("MissingParent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Model ähnelt.
        /// </summary>
        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please accept the privacy policy to go on. ähnelt.
        /// </summary>
        public static string Msg_AcceptPrivacyPolicy {
            get {
                return ResourceManager.GetString("Msg_AcceptPrivacyPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server certificate is invalid. ähnelt.
        /// </summary>
        public static string Msg_InvalidCertificate {
            get {
                return ResourceManager.GetString("Msg_InvalidCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No default query is set. Please set one on the server. ähnelt.
        /// </summary>
        public static string Msg_NoDefaultQuery {
            get {
                return ResourceManager.GetString("Msg_NoDefaultQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No tickets found. ähnelt.
        /// </summary>
        public static string Msg_NoTicketsSearch {
            get {
                return ResourceManager.GetString("Msg_NoTicketsSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The server presents an unknown certificate with the fingerprint {0}. Do you trust it? ähnelt.
        /// </summary>
        public static string Msg_UnknownCertificat {
            get {
                return ResourceManager.GetString("Msg_UnknownCertificat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please enter a working time. ähnelt.
        /// </summary>
        public static string MustProvideWorkingTime {
            get {
                return ResourceManager.GetString("MustProvideWorkingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New asset ähnelt.
        /// </summary>
        public static string NewAsset {
            get {
                return ResourceManager.GetString("NewAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New company ähnelt.
        /// </summary>
        public static string NewCompany {
            get {
                return ResourceManager.GetString("NewCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New contact ähnelt.
        /// </summary>
        public static string NewContact {
            get {
                return ResourceManager.GetString("NewContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New cost center ähnelt.
        /// </summary>
        public static string NewCostCenter {
            get {
                return ResourceManager.GetString("NewCostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New department ähnelt.
        /// </summary>
        public static string NewDepartment {
            get {
                return ResourceManager.GetString("NewDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New location ähnelt.
        /// </summary>
        public static string NewLocation {
            get {
                return ResourceManager.GetString("NewLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New ticket ähnelt.
        /// </summary>
        public static string NewTicket {
            get {
                return ResourceManager.GetString("NewTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New ticket cost ähnelt.
        /// </summary>
        public static string NewTicketCost {
            get {
                return ResourceManager.GetString("NewTicketCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New resubmission ähnelt.
        /// </summary>
        public static string NewTicketResubmission {
            get {
                return ResourceManager.GetString("NewTicketResubmission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No ähnelt.
        /// </summary>
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No certificate found ähnelt.
        /// </summary>
        public static string NoCertificateFound {
            get {
                return ResourceManager.GetString("NoCertificateFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No default query ähnelt.
        /// </summary>
        public static string NoDefaultQuery {
            get {
                return ResourceManager.GetString("NoDefaultQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No network connection. ähnelt.
        /// </summary>
        public static string NoNetwork {
            get {
                return ResourceManager.GetString("NoNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No plain text description available ähnelt.
        /// </summary>
        public static string NoPlainTextDescriptionAvailable {
            get {
                return ResourceManager.GetString("NoPlainTextDescriptionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please choose a resolution. ähnelt.
        /// </summary>
        public static string NoResolutionSet {
            get {
                return ResourceManager.GetString("NoResolutionSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die There is no resubmission to delete. ähnelt.
        /// </summary>
        public static string NoResubmissionToDelete {
            get {
                return ResourceManager.GetString("NoResubmissionToDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die There is no resubmission to edit. ähnelt.
        /// </summary>
        public static string NoResubmissionToEdit {
            get {
                return ResourceManager.GetString("NoResubmissionToEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You do not have the right for this action. ähnelt.
        /// </summary>
        public static string NoRight {
            get {
                return ResourceManager.GetString("NoRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not all custom fields have valid values. ähnelt.
        /// </summary>
        public static string NotAllCustomFieldsValid {
            get {
                return ResourceManager.GetString("NotAllCustomFieldsValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not all fields have a valid format. ähnelt.
        /// </summary>
        public static string NotAllFieldsFormatValid {
            get {
                return ResourceManager.GetString("NotAllFieldsFormatValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not all fields are valid. ähnelt.
        /// </summary>
        public static string NotAllFieldsValid {
            get {
                return ResourceManager.GetString("NotAllFieldsValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Not connected ähnelt.
        /// </summary>
        public static string NotConnected {
            get {
                return ResourceManager.GetString("NotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Optional ähnelt.
        /// </summary>
        public static string NotMandatory {
            get {
                return ResourceManager.GetString("NotMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} mandatory basic fields of this asset type are not supported by the app. ähnelt.
        /// </summary>
        public static string NotSupportedMandatoryBasicFieldFound {
            get {
                return ResourceManager.GetString("NotSupportedMandatoryBasicFieldFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OK ähnelt.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 1 hour ago ähnelt.
        /// </summary>
        public static string OneHourAgo {
            get {
                return ResourceManager.GetString("OneHourAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 1 minute ago ähnelt.
        /// </summary>
        public static string OneMinuteAgo {
            get {
                return ResourceManager.GetString("OneMinuteAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path ähnelt.
        /// </summary>
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Phone ähnelt.
        /// </summary>
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Phone 2 ähnelt.
        /// </summary>
        public static string Phone2 {
            get {
                return ResourceManager.GetString("Phone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Phone 3 ähnelt.
        /// </summary>
        public static string Phone3 {
            get {
                return ResourceManager.GetString("Phone3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Phone 4 ähnelt.
        /// </summary>
        public static string Phone4 {
            get {
                return ResourceManager.GetString("Phone4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Purchased ähnelt.
        /// </summary>
        public static string Purchased {
            get {
                return ResourceManager.GetString("Purchased", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The query was not found. ähnelt.
        /// </summary>
        public static string QueryNotFound {
            get {
                return ResourceManager.GetString("QueryNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Receiver ähnelt.
        /// </summary>
        public static string Receiver {
            get {
                return ResourceManager.GetString("Receiver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The new language is used after the next login. ähnelt.
        /// </summary>
        public static string ReloginLanguageChange {
            get {
                return ResourceManager.GetString("ReloginLanguageChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The new theme is used after the next login. ähnelt.
        /// </summary>
        public static string ReloginThemeChange {
            get {
                return ResourceManager.GetString("ReloginThemeChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rented ähnelt.
        /// </summary>
        public static string Rented {
            get {
                return ResourceManager.GetString("Rented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Responsibility ähnelt.
        /// </summary>
        public static string Responsibility {
            get {
                return ResourceManager.GetString("Responsibility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The resubmission has already been deleted. ähnelt.
        /// </summary>
        public static string ResubmissionAlreadyDeleted {
            get {
                return ResourceManager.GetString("ResubmissionAlreadyDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The ticket already has a resubmission. ähnelt.
        /// </summary>
        public static string ResubmissionAlreadyExists {
            get {
                return ResourceManager.GetString("ResubmissionAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The resubmission date must not be in the past. ähnelt.
        /// </summary>
        public static string ResubmissionDateNotInPast {
            get {
                return ResourceManager.GetString("ResubmissionDateNotInPast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Also return all assets of the selected collections? ähnelt.
        /// </summary>
        public static string ReturnAllAssets {
            get {
                return ResourceManager.GetString("ReturnAllAssets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Return asset ähnelt.
        /// </summary>
        public static string ReturnAsset {
            get {
                return ResourceManager.GetString("ReturnAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Return collection ähnelt.
        /// </summary>
        public static string ReturnCollection {
            get {
                return ResourceManager.GetString("ReturnCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save comment ähnelt.
        /// </summary>
        public static string SaveComment {
            get {
                return ResourceManager.GetString("SaveComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save the comment without a working time? ähnelt.
        /// </summary>
        public static string SaveWithoutWorkingTime {
            get {
                return ResourceManager.GetString("SaveWithoutWorkingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This field is mandatory. ähnelt.
        /// </summary>
        public static string Schema_Mandatory {
            get {
                return ResourceManager.GetString("Schema_Mandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value does not have the required format. ähnelt.
        /// </summary>
        public static string Schema_String_InvalidPattern {
            get {
                return ResourceManager.GetString("Schema_String_InvalidPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value is too long. ähnelt.
        /// </summary>
        public static string Schema_String_TooLong {
            get {
                return ResourceManager.GetString("Schema_String_TooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value is invalid. ähnelt.
        /// </summary>
        public static string Schema_Unspecified {
            get {
                return ResourceManager.GetString("Schema_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Security ähnelt.
        /// </summary>
        public static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Choose photo ähnelt.
        /// </summary>
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please select at least one asset. ähnelt.
        /// </summary>
        public static string SelectAtLeastOneAsset {
            get {
                return ResourceManager.GetString("SelectAtLeastOneAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} selected ähnelt.
        /// </summary>
        public static string SelectedElements {
            get {
                return ResourceManager.GetString("SelectedElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Send comment and {0} attachments ähnelt.
        /// </summary>
        public static string SendCommentAndAttachments {
            get {
                return ResourceManager.GetString("SendCommentAndAttachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serial number ähnelt.
        /// </summary>
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Service partner ähnelt.
        /// </summary>
        public static string ServicePartner {
            get {
                return ResourceManager.GetString("ServicePartner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Share log ähnelt.
        /// </summary>
        public static string ShareLog {
            get {
                return ResourceManager.GetString("ShareLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sorted by {0}, {1} ähnelt.
        /// </summary>
        public static string SortedIndicator {
            get {
                return ResourceManager.GetString("SortedIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sorting ähnelt.
        /// </summary>
        public static string Sorting {
            get {
                return ResourceManager.GetString("Sorting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start date ähnelt.
        /// </summary>
        public static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Subject ähnelt.
        /// </summary>
        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sum ähnelt.
        /// </summary>
        public static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Support ähnelt.
        /// </summary>
        public static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Templates ähnelt.
        /// </summary>
        public static string Templates {
            get {
                return ResourceManager.GetString("Templates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ticket costs ähnelt.
        /// </summary>
        public static string TicketCost {
            get {
                return ResourceManager.GetString("TicketCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The ticket has no contact. ähnelt.
        /// </summary>
        public static string TicketHasNoContact {
            get {
                return ResourceManager.GetString("TicketHasNoContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ticket management ähnelt.
        /// </summary>
        public static string TicketManagement {
            get {
                return ResourceManager.GetString("TicketManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tickets ähnelt.
        /// </summary>
        public static string Tickets {
            get {
                return ResourceManager.GetString("Tickets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ticket search ähnelt.
        /// </summary>
        public static string TicketSearch {
            get {
                return ResourceManager.GetString("TicketSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Title ähnelt.
        /// </summary>
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die To ähnelt.
        /// </summary>
        public static string ToInline {
            get {
                return ResourceManager.GetString("ToInline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The login token is not valid. Please log in again. ähnelt.
        /// </summary>
        public static string TokenNotValid {
            get {
                return ResourceManager.GetString("TokenNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown certificate ähnelt.
        /// </summary>
        public static string UnknownCertificate {
            get {
                return ResourceManager.GetString("UnknownCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An error occurred in the background. See the log for details. ähnelt.
        /// </summary>
        public static string UnobservedTaskException {
            get {
                return ResourceManager.GetString("UnobservedTaskException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Upload ähnelt.
        /// </summary>
        public static string Upload {
            get {
                return ResourceManager.GetString("Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die User interface ähnelt.
        /// </summary>
        public static string UserInterface {
            get {
                return ResourceManager.GetString("UserInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vendor ähnelt.
        /// </summary>
        public static string Vendor {
            get {
                return ResourceManager.GetString("Vendor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Working time ähnelt.
        /// </summary>
        public static string WorkingTime {
            get {
                return ResourceManager.GetString("WorkingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The duration of the working time must not be zero. ähnelt.
        /// </summary>
        public static string WorkingTimeDurationCantBeZero {
            get {
                return ResourceManager.GetString("WorkingTimeDurationCantBeZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No working time set ähnelt.
        /// </summary>
        public static string WorkingTimeNotSet {
            get {
                return ResourceManager.GetString("WorkingTimeNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Working times ähnelt.
        /// </summary>
        public static string WorkingTimes {
            get {
                return ResourceManager.GetString("WorkingTimes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} hours ago ähnelt.
        /// </summary>
        public static string XHoursAgo {
            get {
                return ResourceManager.GetString("XHoursAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} minutes ago ähnelt.
        /// </summary>
        public static string XMinutesAgo {
            get {
                return ResourceManager.GetString("XMinutesAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Yes ähnelt.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
