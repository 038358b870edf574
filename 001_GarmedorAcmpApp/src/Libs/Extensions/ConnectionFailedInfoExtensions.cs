/*
 * Turns a ConnectionFailedInfo into either a localized message (ToLocalizedString) or an
 * AppErrorCode (ToAppError), using the same decision tree for both. The tree checks the connection
 * error code first, then the refusal reason for refused connections, then the AuthenticationResult
 * name in RefusedInfo for unauthenticated refusals. The two paths are parallel: a new case has to
 * be added to both, and for ToAppError also to AppErrorCodeExtension's table, which turns the code
 * back into text. Branches that match nothing fall back to generic texts with a see-log suffix, or
 * to generic codes.
 */
using Garmedor.Acmp.App.Resources;
using Garmedor.Sis.Sics.Clients;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Sis.Sics.Interfaces.UserManagement;
using System;

namespace Garmedor.Acmp.App.Libs.Extensions
{
    public static class ConnectionFailedInfoExtensions
    {
        public static string ToLocalizedString(this ConnectionFailedInfo connectionFailedInfo)
        {
            // Only a refused connection is examined further. Timeout and unreachable endpoint have
            // fixed texts, and every other value gets the generic failure text.
            switch (connectionFailedInfo.ConnectionErrorCode)
            {
                case ConnectionErrorCode.ConnectionRefused:
                    return GetConnectionRefusedMessage(connectionFailedInfo);

                case ConnectionErrorCode.Timeout:
                    return TextResources.ConnectionFailed_Timeout;

                case ConnectionErrorCode.EndpointNotAvailable:
                    return TextResources.ConnectionFailed_EndpointNotAvailable;

                default:
                    return GetSeeLogForDetailsMessage(TextResources.ConnectionFailed_Error);
            }
        }

        /// <summary>
        /// This helper matches the one in AppErrorCodeExtension, so texts built here and texts
        /// built from the mapped AppErrorCode get the same suffix.
        /// </summary>
        private static string GetSeeLogForDetailsMessage(string message) => $"{message} {TextResources.ConnectionFailed_SeeLogForDetails}";

        private static string GetConnectionRefusedMessage(ConnectionFailedInfo connectionFailedInfo)
        {
            // RefusedInfo means different things by branch: an AuthenticationResult name for
            // NotAuthenticated, and semicolon-separated rights for NotAuthorized.
            switch (connectionFailedInfo.ConnectionRefusedErrorCode)
            {
                case ConnectionRefusedErrorCode.NotAuthenticated:
                    return GetNotAuthenticatedMessage(connectionFailedInfo.RefusedInfo);

                case ConnectionRefusedErrorCode.NotAuthorized:
                    return GetNotAuthorizedMessage(connectionFailedInfo.RefusedInfo);

                case ConnectionRefusedErrorCode.IpBlocked:
                    return TextResources.ConnectionFailed_IpBlocked;

                default:
                    return GetSeeLogForDetailsMessage(TextResources.ConnectionFailed_Refused);
            }
        }

        private static string GetNotAuthenticatedMessage(string info)
        {
            // Enum.TryParse is case-sensitive here. It returns false for null and also accepts
            // numeric strings, so "99" parses but matches no case below.
            if (Enum.TryParse(info, out AuthenticationResult authenticationResult))
            {
                switch (authenticationResult)
                {
                    case AuthenticationResult.IncorrectCredentials:
                        return TextResources.ConnectionFailed_IncorrectCredentials;

                    case AuthenticationResult.UserDisabled:
                        return TextResources.ConnectionFailed_UserDisabled;

                    case AuthenticationResult.DomainDoesNotExist:
                        return TextResources.ConnectionFailed_DomainDoesNotExist;

                    case AuthenticationResult.ADUserNotInAccessGroup:
                        return TextResources.ConnectionFailed_ADUserNotInAccessGroup;

                    case AuthenticationResult.RemoteAuthenticationError:
                        return TextResources.ConnectionFailed_RemoteAuthenticationError;

                    case AuthenticationResult.DomainDuplicated:
                        return TextResources.ConnectionFailed_DomainDuplicated;
                }
            }

            // Unparsable info, or a parsed result not listed above, gives the generic
            // not-authenticated text with the see-log suffix.
            return GetSeeLogForDetailsMessage(TextResources.ConnectionFailed_NotAuthenticated);
        }

        /// <summary>
        /// Mirrors ToLocalizedString but returns codes, so callers can store the error and localize
        /// it later through AppErrorCodeExtension.
        /// </summary>
        public static AppErrorCode ToAppError(this ConnectionFailedInfo connectionFailedInfo)
        {
            switch (connectionFailedInfo.ConnectionErrorCode)
            {
                case ConnectionErrorCode.ConnectionRefused:
                    return GetConnectionRefusedAppError(connectionFailedInfo);

                case ConnectionErrorCode.Timeout:
                    return AppErrorCode.ConnectionTimedOut;

                case ConnectionErrorCode.EndpointNotAvailable:
                    return AppErrorCode.EndpointNotAvailable;

                default:
                    return AppErrorCode.ConnectionFailed;
            }
        }

        private static AppErrorCode GetConnectionRefusedAppError(ConnectionFailedInfo connectionFailedInfo)
        {
            switch (connectionFailedInfo.ConnectionRefusedErrorCode)
            {
                case ConnectionRefusedErrorCode.NotAuthenticated:
                    return GetNotAuthenticatedAppError(connectionFailedInfo.RefusedInfo);

                case ConnectionRefusedErrorCode.NotAuthorized:
                    // RefusedInfo is carried inside the error object, so the rights list is still
                    // available when AppErrorCodeExtension builds the message.
                    return new NotAuthorizedAppError(connectionFailedInfo.RefusedInfo);

                case ConnectionRefusedErrorCode.IpBlocked:
                    return AppErrorCode.IpBlocked;

                default:
                    return AppErrorCode.ConnectionRefused;
            }
        }

        private static AppErrorCode GetNotAuthenticatedAppError(string refusedInfo)
        {
            if (Enum.TryParse(refusedInfo, out AuthenticationResult authenticationResult))
            {
                switch (authenticationResult)
                {
                    case AuthenticationResult.IncorrectCredentials:
                        return AppErrorCode.IncorrectCredentials;

                    case AuthenticationResult.UserDisabled:
                        return AppErrorCode.UserDisabled;

                    case AuthenticationResult.DomainDoesNotExist:
                        return AppErrorCode.DomainDoesNotExist;

                    case AuthenticationResult.ADUserNotInAccessGroup:
                        return AppErrorCode.AdUserNotInAccessGroup;

                    case AuthenticationResult.RemoteAuthenticationError:
                        return AppErrorCode.RemoteAuthenticationError;

                    case AuthenticationResult.DomainDuplicated:
                        return AppErrorCode.DomainDuplicated;
                }
            }

            // An unparsable or unlisted authentication result becomes a NotAuthorizedAppError
            // without rights. AppErrorCodeExtension shows that as the plain not-authorized text.
            return new NotAuthorizedAppError(null);
        }

        private static string GetNotAuthorizedMessage(string info)
        {
            if (info != null)
            {
                // Splits the rights at semicolons and keeps empty entries. For example,
                // "Read;Write" becomes "Read, Write" in the formatted message.
                string[] rights = info.Split(';');
                return string.Format(TextResources.ConnectionFailed_NotAuthorizedA, string.Join(", ", rights));
            }

            // Null info gives the not-authorized text without the see-log suffix.
            return TextResources.ConnectionFailed_NotAuthorized;
        }
    }
}
