using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Interfaces;

namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// <para lang="en">The Acknowledgment to a command in Sics. This message indicates whether the command was successfull or not.</para>
    /// </summary>
    public interface IMsgCommand_Ack 
    {
        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        string Command { get; }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        string[] Result { get; set; }

        /// <summary>
        /// Gets or sets the result messages.
        /// </summary>
        /// <value>
        /// The result messages.
        /// </value>
        SerializableInterfaceList<ISicsMessage> ResultMessages { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        ErrorCode ErrorCode { get; set; }
    }
}
