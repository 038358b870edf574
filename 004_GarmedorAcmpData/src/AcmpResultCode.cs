/*
 * Defines result codes as ErrorCode subclass instances built from plain integers, so they share
 * the base class's value-based equality, success test and conversion back to int. Each named code
 * below is created through this class's own implicit conversion, not through ErrorCode.Parse.
 */
using System.Xml.Serialization;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.Data
{
    public class AcmpResultCode : ErrorCode
    {
        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Unlike the base conversion, this one never looks the value up or throws: any int, known
        /// or not, yields a new instance, so two conversions of 5 are distinct objects that still
        /// compare equal through ErrorCode.Equals.
        /// </summary>
        public static implicit operator AcmpResultCode(int resultCode)
        {
            return new AcmpResultCode { Value = resultCode };
        }

        public AcmpResultCode()
        {
        }

        /// <summary>
        /// None of these codes is added to the base lookup list, so ErrorCode.Parse returns null
        /// for them; every value here is nonzero, so IsError is true for each, including -3.
        /// </summary>
        public static readonly AcmpResultCode ErrorRequestInProgress = -3;
        public static readonly AcmpResultCode ErrorSessionTimedOut = 5;
        public static readonly AcmpResultCode ErrorInvalidSessionID = 7;
        public static readonly AcmpResultCode ErrorLoginOrAuthedClientRequired = 12;
        public static readonly AcmpResultCode ErrorNotEnoughRights = 13;
        public static readonly AcmpResultCode ErrorAlreadyLoggedIn = 14;
        public static readonly AcmpResultCode ErrorUserNamePasswordWrong = 15;
        public static readonly AcmpResultCode ErrorServerIsBusy = 16;
        public static readonly AcmpResultCode ErrorLegacySenderDenied = 17;
        public static readonly AcmpResultCode ErrorInternalError = 18;
        public static readonly AcmpResultCode ErrorDatabaseError = 19;
        public static readonly AcmpResultCode ErrorRefusedIpAddress = 21;
        public static readonly AcmpResultCode ErrorUserNotLicensed = 23;
        public static readonly AcmpResultCode ErrorServerConnectionFailed = 28;
        public static readonly AcmpResultCode ErrorAbortedByUser = 29;
        public static readonly AcmpResultCode ErrorElementNotFound = 30;
        public static readonly AcmpResultCode ErrorElementLockedByOtherUser = 31;
        public static readonly AcmpResultCode ErrorLicenseAmountReached = 32;
        public static readonly AcmpResultCode ErrorOperationAborted = 33;
        public static readonly AcmpResultCode ErrorNoDataVersionChange = 34;
        public static readonly AcmpResultCode ErrorInvalidRequest = 35;
        public static readonly AcmpResultCode ErrorElementAlreadyExists = 36;
        public static readonly AcmpResultCode ErrorResultContainsTooManyItems = 41;
    }
}
