/*
 * Maps an AppErrorCode to a localized message in three steps: a lookup in a static table of
 * resource getters, then a rights-based message for a NotAuthorizedAppError the table did not
 * match, then a fixed fallback text. Several table entries add the "see log for details" suffix
 * through GetSeeLogForDetailsMessage. The AppOk and AppUnspecified entries are sent back through
 * ErrorCodeExtension, so the two extension classes call each other.
 */
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Extensions
{
    public static class AppErrorCodeExtension
    {
        private static string GetNotAuthorizedMessage(string info)
        {
            if (info != null)
            {
                string[] rights = info.Split(';');
                return string.Format(TextResources.ConnectionFailed_NotAuthorizedA, string.Join(", ", rights));
            }

            return GetSeeLogForDetailsMessage(TextResources.ConnectionFailed_NotAuthorized);
        }

        /// <summary>
        /// Joins the message and the suffix with one space, so a message "M" becomes "M " followed
        /// by the see-log text.
        /// </summary>
        private static string GetSeeLogForDetailsMessage(string message) => $"{message} {TextResources.ConnectionFailed_SeeLogForDetails}";

        public static string ToLocalizedString(this AppErrorCode code)
        {
            // The table is checked before the type test. The NotAuthorizedAppError branch
            // therefore runs only when the dictionary finds no matching key for this instance.
            if (ErrorMessages.TryGetValue(code, out Func<string> errorTranslation))
            {
                return errorTranslation();
            }
            else if (code is NotAuthorizedAppError noAuthKnownError)
            {
                if (noAuthKnownError.Rights != null)
                {
                    // The rights come in as one semicolon-separated string. For example,
                    // "Read;Write" becomes "Read, Write", which is placed into the format
                    // resource's placeholder. Empty segments are kept, so "Read;" gives "Read, ".
                    string[] rights = noAuthKnownError.Rights.Split(';');
                    return string.Format(TextResources.ConnectionFailed_NotAuthorizedA, string.Join(", ", rights));
                }

                // With no rights attached, the plain not-authorized text is returned, without the
                // see-log suffix.
                return TextResources.ConnectionFailed_NotAuthorized;

            }

            // Codes that neither the table nor the NotAuthorizedAppError test matches end here,
            // with the code's string form appended.
            return "Unkown APP Error Code " + code;
        }

        /// <summary>
        /// Two pairs of keys share one text: both session codes show the invalid-session text, and
        /// both token codes show the token text. RequestCancelled maps to an empty string, so a
        /// cancelled request yields no visible message. The AppOk and AppUnspecified entries go
        /// through ErrorCode.ToLocalizedString and its subtype dispatch.
        /// </summary>
        private static readonly Dictionary<AppErrorCode, Func<string>> ErrorMessages = new Dictionary<AppErrorCode, Func<string>>()
        {
            { AppErrorCode.AdUserNotInAccessGroup,          () => TextResources.ConnectionFailed_ADUserNotInAccessGroup },
            { AppErrorCode.AuthenticationFailed,            () => GetSeeLogForDetailsMessage(TextResources.Error_UserNotAuthentificatedAnymore) },
            { AppErrorCode.ConnectionTimedOut,              () => TextResources.ConnectionFailed_Timeout },
            { AppErrorCode.DomainDoesNotExist,              () => TextResources.ConnectionFailed_DomainDoesNotExist },
            { AppErrorCode.EndpointNotAvailable,            () => TextResources.ConnectionFailed_EndpointNotAvailable },
            { AppErrorCode.IncorrectCredentials,            () => TextResources.ConnectionFailed_IncorrectCredentials },
            { AppErrorCode.IpBlocked,                       () => TextResources.ConnectionFailed_IpBlocked },
            { AppErrorCode.RemoteAuthenticationError,       () => TextResources.ConnectionFailed_RemoteAuthenticationError },
            { AppErrorCode.UserDisabled,                    () => TextResources.ConnectionFailed_UserDisabled },
            { AppErrorCode.ConnectionFailed,                () => GetSeeLogForDetailsMessage(TextResources.ConnectionFailed_Error) },
            { AppErrorCode.ConnectionRefused,               () => GetSeeLogForDetailsMessage(TextResources.ConnectionFailed_Refused) },
            { AppErrorCode.AppOk,                           () => ErrorCode.Ok.ToLocalizedString() },
            { AppErrorCode.AppUnspecified,                  () => ErrorCode.Unspecified.ToLocalizedString() },
            { AppErrorCode.SessionNotExists,                () => TextResources.AcmpResultCode_ErrorInvalidSessionID },
            { AppErrorCode.SessionNotValid,                 () => TextResources.AcmpResultCode_ErrorInvalidSessionID },
            { AppErrorCode.TokenNotExists,                  () => TextResources.TokenNotValid },
            { AppErrorCode.TokenNotValid,                   () => TextResources.TokenNotValid },
            { AppErrorCode.NetworkNotAvailable,             () => TextResources.NoNetwork },
            { AppErrorCode.NeccessaryVisibilitiesNotMet,    () => TextResources.Error_NeccessaryVisibilitiesNotMet },
            { AppErrorCode.MissingUsedCommands,             () => TextResources.Error_UsedCommand },
            { AppErrorCode.MissingMandatoryCommands,        () => TextResources.Error_MandatoryCommand },
            { AppErrorCode.DomainDuplicated,                () => TextResources.ConnectionFailed_DomainDuplicated },
            { AppErrorCode.RequestCancelled,                () => string.Empty },
            { AppErrorCode.InitializationFailed,            () => GetSeeLogForDetailsMessage(TextResources.InitializationFailed) },
        };
    }
}
