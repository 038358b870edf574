/*
 * Defines application-level error codes as named static instances of a subclass of the data-layer
 * error code type, each carrying an integer Value. Most come from the implicit int conversion
 * below, while the two App-prefixed members copy the base type's Ok and Unspecified values.
 */
namespace Garmedor.Acmp.App
{
    public class AppErrorCode : Acmp.Data.ErrorCode
    {
        /// <summary>
        /// Each of these fields is built through the implicit int operator below, which creates a
        /// fresh instance for every assignment.
        /// </summary>
        public static readonly AppErrorCode ConnectionTimedOut = 1;
        public static readonly AppErrorCode AuthenticationFailed = 2;
        public static readonly AppErrorCode EndpointNotAvailable = 3;
        public static readonly AppErrorCode IpBlocked = 4;
        public static readonly AppErrorCode IncorrectCredentials = 5;
        public static readonly AppErrorCode UserDisabled = 6;
        public static readonly AppErrorCode DomainDoesNotExist = 7;
        public static readonly AppErrorCode AdUserNotInAccessGroup = 8;
        public static readonly AppErrorCode RemoteAuthenticationError = 9;
        public static readonly AppErrorCode ConnectionFailed = 11;
        public static readonly AppErrorCode ConnectionRefused = 12;
        public static readonly AppErrorCode SessionNotExists = 13;
        public static readonly AppErrorCode SessionNotValid = 14;
        public static readonly AppErrorCode TokenNotExists = 15;
        public static readonly AppErrorCode TokenNotValid = 16;
        public static readonly AppErrorCode NetworkNotAvailable = 17;
        public static readonly AppErrorCode NeccessaryVisibilitiesNotMet = 18;
        public static readonly AppErrorCode MissingUsedCommands = 19;
        public static readonly AppErrorCode MissingMandatoryCommands = 20;
        public static readonly AppErrorCode DomainDuplicated = 21;
        public static readonly AppErrorCode MissingSicsFeature = 22;
        public static readonly AppErrorCode MissingAcmpFeature = 23;
        public static readonly AppErrorCode RequestCancelled = 24;
        public static readonly AppErrorCode InitializationFailed = 25;
        /// <summary>
        /// The base type's Ok is cast to int so this set exposes the success code with the data
        /// layer's Value.
        /// </summary>
        public static readonly AppErrorCode AppOk = new AppErrorCode { Value = (int)Data.ErrorCode.Ok };
        public static readonly AppErrorCode AppUnspecified = new AppErrorCode { Value = (int)Data.ErrorCode.Unspecified };

        /// <summary>
        /// Prints only the numeric Value, so IncorrectCredentials gives "5", not its field name.
        /// </summary>
        public override string ToString() => Value.ToString();
        /// <summary>
        /// Any int converts, including ones with no named field here, so 99 yields an AppErrorCode
        /// with Value 99.
        /// </summary>
        public static implicit operator AppErrorCode(int resultCode) => new AppErrorCode { Value = resultCode };
    }
}
