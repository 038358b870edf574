namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    public static class ErrorCodeExtensions
    {
        /// <summary>
        /// The code with its name, e.g. "400 BadRequest".
        /// </summary>
        public static string GetDescription(this ErrorCode errorCode) => $"{(int)errorCode} {errorCode}";
    }
}
