namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// BodyType is a string that tells the receiver how to interpret Body.
    /// </summary>
    public interface IMessageWithBody
    {
        /// <summary>
        /// Gets or sets the body.
        /// </summary>
        /// <value>
        /// The body.
        /// </value>
        byte[] Body { get; set; }

        string BodyType { get; set; }
    }
}
