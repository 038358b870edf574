using System.Xml.Serialization;

namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// XmlEnum makes the serialized text the numeric code, for example "404", not the member name.
    /// New codes need a matching attribute.
    /// </summary>
    public enum ErrorCode
    {
        // Http status codes
        [XmlEnum("0")]
        Success = 0,
        [XmlEnum("204")]
        NoContent = 204,
        [XmlEnum("400")]
        BadRequest = 400,
        [XmlEnum("401")]
        Unauthorized = 401,
        [XmlEnum("403")]
        Forbidden = 403,
        [XmlEnum("404")]
        NotFound = 404,
        [XmlEnum("406")]
        NotAcceptable = 406,
        [XmlEnum("408")]
        RequestTimeout = 408,
        [XmlEnum("409")]
        Conflict = 409,
        [XmlEnum("416")]
        RequestedRangeNotSatisfiable = 416,
        [XmlEnum("500")]
        InternalServerError = 500,
        [XmlEnum("501")]
        NotImplemented = 501,
        [XmlEnum("502")]
        BadGateway = 502,
        [XmlEnum("503")]
        ServiceUnavailable = 503,
        [XmlEnum("504")]
        GatewayTimeout = 504,
        // sics codes in http reserved space
        [XmlEnum("10000")]
        ExceptionOccured = 10000,

        [XmlEnum("10001")]
        OutputWasNull = 10001,

        [XmlEnum("10002")]
        NotAllowed = 10002,

        [XmlEnum("10003")]
        Timeout = 10003,

        [XmlEnum("10004")]
        UserNotFound = 10004,

        [XmlEnum("10005")]
        PasswordWrong = 10005,

        [XmlEnum("10006")]
        CommandNotFound = 10006,

        [XmlEnum("10007")]
        NotAuthenticated = 10007,

        /// <summary>
        /// The given response message does not match the command message.
        /// </summary>
        [XmlEnum("10008")]
        CommandMissmatch = 10008,

        [XmlEnum("10009")]
        InterSicsConnectionUnavailable = 10009,

        [XmlEnum("10010")]
        TargetNotConsumable = 10010,

        /// <summary>
        /// Sics could not change the tracking settings on a session.
        /// The reason behind was that there is already a tracking setting for this session
        /// in an other direction
        /// </summary>
        [XmlEnum("11000")]
        SicsCannotSetTracking = 11000,

        [XmlEnum("11002")]
        SicsProcessingNullMessage = 11002,

        [XmlEnum("11004")]
        SicsEncryptionError = 11004,

        [XmlEnum("11005")]
        SicsInvalidCallbackAuthorisationKey = 11005,

        [XmlEnum("11006")]
        SicsCreateTargetError = 11006,
    }
}
