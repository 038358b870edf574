using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Extensions
{
    /// <summary>
    /// Dispatches on the runtime subtype first; only a plain ErrorCode or null reaches the
    /// Unspecified and success checks.
    /// </summary>
    public static class ErrorCodeExtension
    {
        public static string ToLocalizedString(this ErrorCode code)
        {
            if (code is AcmpResultCode resultCode)
            {
                return resultCode.ToLocalizedString();
            }
            else if (code is AppErrorCode appErrorCode)
            {
                return appErrorCode.ToLocalizedString();
            }
            else if (code == null || code == ErrorCode.Unspecified)
            {
                return TextResources.AppErrorCode_ErrorUnspecified;
            }
            else if (code.IsSuccessful)
            {
                return TextResources.AcmpResultCode_ErrorOK;
            }
            else
            {
                return TextResources.AppErrorCode_ErrorUnspecified;
            }
        }
    }
}
