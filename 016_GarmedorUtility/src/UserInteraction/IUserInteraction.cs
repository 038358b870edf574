namespace Garmedor.Utility.UserInteraction
{
    /// <summary>
    /// The user interaction a schema action is handed (SchemaActionContext); the callers use no member of it.
    /// </summary>
    public interface IUserInteraction
    {
    }
}
