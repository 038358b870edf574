/*
 * Turns an AcmpResultCode into a user-facing message by looking it up in a static table of
 * resource getters. Any code not in the table gets a fixed untranslated text with the code
 * appended. ToLocalizedString is the only public entry point. The table is filled once when the
 * type is initialized and is only read afterwards, so every call shares it.
 */
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Extensions
{
    public static class AcmpErrorCodeExtension
    {
        public static string ToLocalizedString(this AcmpResultCode code)
        {
            // Each table value is a delegate, so the resource property is read on every call
            // rather than once when the table is built. A null code would make
            // Dictionary.TryGetValue throw ArgumentNullException before the fallback is reached.
            if (ErrorMessages.TryGetValue(code, out Func<string> errorTranslation))
            {
                return errorTranslation();
            }

            // Codes missing from the table reach this line, including the success code, which has
            // no entry. The code's ToString result is appended, so an unlisted code shows up in
            // the text as whatever that type prints.
            return "Unkown ACMP Result Code " + code;
        }

        /// <summary>
        /// The table only has entries for error codes. Adding a new AcmpResultCode needs a matching
        /// resource and a line here, or the code shows the fallback text.
        /// </summary>
        private static readonly Dictionary<AcmpResultCode, Func<string>> ErrorMessages = new Dictionary<AcmpResultCode, Func<string>>()
        {
            { AcmpResultCode.ErrorRequestInProgress,             () => TextResources.AcmpResultCode_ErrorRequestInProgress },
            { AcmpResultCode.ErrorSessionTimedOut,               () => TextResources.AcmpResultCode_ErrorSessionTimedOut },
            { AcmpResultCode.ErrorInvalidSessionID,              () => TextResources.AcmpResultCode_ErrorInvalidSessionID },
            { AcmpResultCode.ErrorLoginOrAuthedClientRequired,   () => TextResources.AcmpResultCode_ErrorLoginOrAuthedClientRequired },
            { AcmpResultCode.ErrorNotEnoughRights,               () => TextResources.AcmpResultCode_ErrorNotEnoughRights },
            { AcmpResultCode.ErrorAlreadyLoggedIn,               () => TextResources.AcmpResultCode_ErrorAlreadyLoggedIn },
            { AcmpResultCode.ErrorUserNamePasswordWrong,         () => TextResources.AcmpResultCode_ErrorUserNamePasswordWrong },
            { AcmpResultCode.ErrorServerIsBusy,                  () => TextResources.AcmpResultCode_ErrorServerIsBusy },
            { AcmpResultCode.ErrorLegacySenderDenied,            () => TextResources.AcmpResultCode_ErrorLegacySenderDenied },
            { AcmpResultCode.ErrorInternalError,                 () => TextResources.AcmpResultCode_ErrorInternalError },
            { AcmpResultCode.ErrorDatabaseError,                 () => TextResources.AcmpResultCode_ErrorDatabaseError },
            { AcmpResultCode.ErrorRefusedIpAddress,              () => TextResources.AcmpResultCode_ErrorRefusedIpAddress },
            { AcmpResultCode.ErrorUserNotLicensed,               () => TextResources.AcmpResultCode_ErrorUserNotLicensed },
            { AcmpResultCode.ErrorServerConnectionFailed,        () => TextResources.AcmpResultCode_ErrorServerConnectionFailed },
            { AcmpResultCode.ErrorAbortedByUser,                 () => TextResources.AcmpResultCode_ErrorAbortedByUser },
            { AcmpResultCode.ErrorElementNotFound,               () => TextResources.AcmpResultCode_ErrorElementNotFound },
            { AcmpResultCode.ErrorElementLockedByOtherUser,      () => TextResources.AcmpResultCode_ErrorElementLockedByOtherUser },
            { AcmpResultCode.ErrorLicenseAmountReached,          () => TextResources.AcmpResultCode_ErrorLicenseAmountReached },
            { AcmpResultCode.ErrorOperationAborted,              () => TextResources.AcmpResultCode_ErrorOperationAborted },
            { AcmpResultCode.ErrorNoDataVersionChange,           () => TextResources.AcmpResultCode_ErrorNoDataVersionChange },
            { AcmpResultCode.ErrorInvalidRequest,                () => TextResources.AcmpResultCode_ErrorInvalidRequest },
            { AcmpResultCode.ErrorElementAlreadyExists,          () => TextResources.AcmpResultCode_ErrorElementAlreadyExists },
            { AcmpResultCode.ErrorResultContainsTooManyItems,    () => TextResources.AcmpResultCode_ErrorResultContainsTooManyItems },
        };
    }
}
