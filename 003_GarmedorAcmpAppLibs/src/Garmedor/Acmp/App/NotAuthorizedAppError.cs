/*
 * An app error that carries an optional rights string and sets Value to 10.
 */
namespace Garmedor.Acmp.App
{
    public class NotAuthorizedAppError : AppErrorCode
    {
        public NotAuthorizedAppError(string rights = null)
        {
            Rights = rights;
            Value = 10;
        }

        public string Rights { get; }
    }
}
