using Garmedor.Serialization;
using System;
using System.Collections.Generic;

namespace Garmedor.Sis.Sics.Interfaces.Interfaces
{
    /// <summary>
    /// The exechange types
    /// </summary>
    public enum ExchangeTypes
    {
        /// <summary>
        /// Direct exchange
        /// </summary>
        DIRECT = 0,

        /// <summary>
        /// Topic exchange: delivered to the bindings that match the routing key (with wildcards)
        /// </summary>
        TOPIC = 1,

        /// <summary>
        /// Routing exchange
        /// </summary>
        ROUTING = 4,

        /// <summary>
        /// No exchange type given
        /// </summary>
        Undefined = -1
    }

    /// <summary>
    /// The base class for all Sics Messages.
    /// </summary>
    public interface ISicsMessage
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        System.Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the sesstion id.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        System.Guid Session { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is encrypted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if encrypted; otherwise, <c>false</c>.
        /// </value>
        bool Encrypted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is compressed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if compressed; otherwise, <c>false</c>.
        /// </value>
        bool Compressed { get; set; }

        /// <summary>
        /// Gets or sets the kv.
        /// </summary>
        /// <value>
        /// The kv.
        /// </value>
        System.Guid KV { get; set; }

        /// <summary>
        /// Gets or sets the iv.
        /// </summary>
        /// <value>
        /// The iv.
        /// </value>
        System.Guid IV { get; set; }

        /// <summary>
        /// Gets or sets the callback routing key.
        /// </summary>
        /// <value>
        /// The callback routing key.
        /// </value>
        string Callback_Routing_Key { get; set; }

        /// <summary>
        /// Gets or sets the callback endpoint.
        /// </summary>
        /// <value>
        /// The callback endpoint.
        /// </value>
        string Callback_Endpoint { get; set; }

        /// <summary>
        /// Gets or sets the callback virtual router.
        /// </summary>
        /// <value>
        /// The callback virtual router.
        /// </value>
        string Callback_VirtualRouter { get; set; }

        /// <summary>
        /// Gets or sets the callback target name.
        /// </summary>
        /// <value>
        /// The callback target name.
        /// </value>
        string Callback_TargetName { get; set; }

        /// <summary>
        /// Gets or sets the type of the callback target.
        /// </summary>
        /// <value>
        /// The type of the callback target.
        /// </value>
        string Callback_TargetType { get; set; }

        /// <summary>
        /// Gets or sets the parameters for the callback target
        /// </summary>
        /// <value>
        /// The callback parameters.
        /// </value>
        Parameters<string> Callback_Parameters { get; set; }

        /// <summary>
        /// Gets or sets the message hops.
        /// </summary>
        /// <value>
        /// The message hops.
        /// </value>
        int Hops { get; set; }

        /// <summary>
        /// Gets or sets the message hop limit.
        /// </summary>
        /// <value>
        /// The message hop limit.
        /// </value>
        int HopLimit { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        string Command { get; set; }

        /// <summary>
        /// Gets or sets the tag which is bound to a message.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        string Tag { get; set; }

        /// <summary>
        /// Gets or sets the tracking which is applied to a message. Each entry is a routing key.
        /// </summary>
        /// <value>
        /// The tracking.
        /// </value>
        System.Collections.Generic.List<string> Tracking { get; set; }

        /// <summary>
        /// Gets or sets the source node id
        /// </summary>
        System.Guid Source_Node_Id { get; set; }

        /// <summary>
        /// Gets or sets the source node name
        /// </summary>
        string Source_Node_Name { get; set; }

        System.Guid UpgradeCode { get; set; }
    }
}
