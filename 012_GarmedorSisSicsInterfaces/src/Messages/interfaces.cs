using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Serialization;

namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// Represents a message routing channel. This class exists because the
    /// routing has a prefix for forbidden bindings. This class abstracts this
    /// prefixing and allows the consumer to think with the "base name".
    /// </summary>
    public class RoutingChannel
    {
        /// <summary>
        /// The sender key carries the node prefix and the subscription key does not. For the name
        /// "orders", the sender key with wildcard is "?.orders.*" and the subscription key is
        /// "orders.*".
        /// </summary>
        private readonly RoutingChannelKey routingKey;
        private readonly RoutingChannelKey subscriptionRoutingKey;

        /// <summary>
        /// Constructs a new instance of <see cref="RoutingChannel" />.
        /// </summary>
        /// <param name="name">Name of the channel.</param>
        public RoutingChannel(string name)
        {
            // A null name does not fail here, because string.Join turns the null part into an
            // empty string and gives "?.". The ArgumentNullException comes from the next line.
            routingKey = RoutingHelper.GetRoutingKey(name);
            subscriptionRoutingKey = RoutingHelper.GetSubscriptionRoutingKey(name);
        }

        /// <summary>
        /// Gets the actual routing key with wildcard.
        /// </summary>
        /// <returns>The actual routing key with wildcard.</returns>
        public string GetRoutingKey() => routingKey.WithWildcard;

        /// <summary>
        /// Gets the actual routing key with wildcard and suffix.
        /// </summary>
        /// <param name="suffix">The suffix to be added.</param>
        /// <returns>The actual routing key with wildcard.</returns>
        public string GetRoutingKey(string suffix) => routingKey.With(suffix);

        /// <summary>
        /// Gets the subscription routing key with wildcard.
        /// </summary>
        /// <returns>The subscription routing key with wildcard.</returns>
        public string GetSubscriptionRoutingKey() => subscriptionRoutingKey.WithWildcard;

        /// <summary>
        /// Gets the subscription routing key with wildcard and suffix.
        /// </summary>
        /// <param name="suffix">The suffix to be added.</param>
        /// <returns>The subscription routing key with wildcard.</returns>
        public string GetSubscriptionRoutingKey(string suffix) => subscriptionRoutingKey.With(suffix);

        /// <summary>
        /// Determines whether this instance is match for the specified routing key.
        /// </summary>
        /// <param name="routingKey">The routing key.</param>
        /// <returns>True if really a match is found.</returns>
        public bool IsMatch(string routingKey)
        {
            // Matching is plain substring containment of the base name, not wildcard evaluation. A
            // prefixed key such as "?.orders.created" therefore matches the channel "orders",
            // because it contains "orders". A null routing key throws.
            return subscriptionRoutingKey.IsMatch(routingKey);
        }

        /// <summary>
        /// Adds a new suffix to this routing channel.
        /// </summary>
        /// <param name="suffix">Suffix to be added.</param>
        /// <returns>A new instance of <see cref="RoutingChannel"/> with a new suffix.</returns>
        public RoutingChannel Append(string suffix)
        {
            // This builds on the unprefixed base name so that the new channel applies the node
            // prefix exactly once. For example, "orders" appended with "eu" becomes the channel
            // "orders.eu", whose routing key is "?.orders.eu.*". Building on the prefixed key
            // would give "?.?.orders.eu.*".
            return new RoutingChannel(subscriptionRoutingKey.With(suffix));
        }

        /// <inheritdoc cref="object.ToString"/>
        public override string ToString()
        {
            // Throwing here means string interpolation, concatenation and string.Format on a
            // channel all throw. This stops a channel from being passed on where the raw routing
            // key string is expected.
            throw new InvalidOperationException("Can not use an instance of RoutingChannel like a string. Use the methods.");
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// Represents a key to a RoutingChannel. Encapsulates the fact using a prefix.
    /// </summary>
    internal class RoutingChannelKey
    {
        private readonly string incompleteValue;

        /// <summary>
        /// Gets the routing channel with wildcard.
        /// </summary>
        public string WithWildcard { get; }

        /// <summary>
        /// Construcs a new instance of <seealso cref="RoutingChannelKey" />.
        /// </summary>
        /// <param name="value">The value of the key.</param>
        public RoutingChannelKey(string value)
        {
            // An empty value is accepted and gives ".*" as the wildcard form.
            incompleteValue = value ?? throw new ArgumentNullException(nameof(value));
            WithWildcard = RoutingHelper.AddWildcard(incompleteValue);
        }

        /// <summary>
        /// Gets the actual routing key with additional suffix.
        /// </summary>
        /// <param name="suffix">The suffix to be added.</param>
        /// <returns>The full qualified routing key.</returns>
        public string With(string suffix)
        {
            if (suffix == null)
            {
                throw new ArgumentNullException(nameof(suffix));
            }

            // An empty suffix still adds the separator, so "orders" with "" gives "orders.".
            return RoutingHelper.JoinParts(incompleteValue, suffix);
        }

        /// <summary>
        /// Determines whether the specified routing key is a match.
        /// </summary>
        /// <param name="routingKey">The routing key.</param>
        /// <returns>True if gives a match.</returns>
        public bool IsMatch(string routingKey) => routingKey.Contains(incompleteValue);
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// Helps with constructing routing keys.
    /// </summary>
    public static class RoutingHelper
    {
        // The seperator of parts.
        private const string PartSeperator = ".";

        // Prefix that is forbidden to use at the beginning in bindings.
        private const string NodePrefix = "?";

        // The suffix that thats usable in wildcard expressions.
        private const string WildcardSuffix = "*";

        /// <summary>
        /// Gets the routing channel key for the sender channel.
        /// </summary>
        /// <param name="name">The name of the channel.</param>
        /// <returns>The routing channel key.</returns>
        internal static RoutingChannelKey GetRoutingKey(string name) => new RoutingChannelKey(JoinParts(NodePrefix, name));

        /// <summary>
        /// Gets the routing channel key for the listener channel.
        /// </summary>
        /// <param name="name">The name of the channel.</param>
        /// <returns>The routing channel key.</returns>
        internal static RoutingChannelKey GetSubscriptionRoutingKey(string name) => new RoutingChannelKey(name);

        /// <summary>
        /// Adds the wildcard to the specified prefix.
        /// </summary>
        /// <param name="prefix">The prefix to be used.</param>
        /// <returns>The prefixed string.</returns>
        internal static string AddWildcard(string prefix) => JoinParts(prefix, WildcardSuffix);

        /// <summary>
        /// Joins the parameters be the standard seperator.
        /// </summary>
        /// <param name="parts">The parts of the routing key.</param>
        /// <returns>The routing key.</returns>
        internal static string JoinParts(params string[] parts) => string.Join(PartSeperator, parts);
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// This class represents the base class of SICS messages.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract]
    public abstract class SicsMessage : Garmedor.Sis.Sics.Interfaces.Interfaces.ISicsMessage
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid Session { get; set; }

        /// <summary>
        /// Gets or sets the source node identifier.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid Source_Node_Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the source node.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Source_Node_Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the body is encrypted.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool Encrypted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the body is compressed.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool Compressed { get; set; }

        /// <summary>
        /// Gets or sets the key for encryption and decryption of message body.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid KV { get; set; }

        /// <summary>
        /// Gets or sets the initialization vector of encryption.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid IV { get; set; }

        /// <summary>
        /// Gets or sets the routing key for the callback.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Callback_Routing_Key { get; set; }

        /// <summary>
        /// Gets or sets the endpoint for callback.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Callback_Endpoint { get; set; }

        /// <summary>
        /// Gets or sets the name of the virtual router to be used for callback.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Callback_VirtualRouter { get; set; }

        /// <summary>
        /// Gets or sets the callback target's name.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Callback_TargetName { get; set; }

        /// <summary>
        /// Gets or sets the callback target's type.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Callback_TargetType { get; set; }

        /// <summary>
        /// Gets or sets the parameters of the callback message once its sent.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Garmedor.Serialization.Parameters<string> Callback_Parameters { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how many messages has been sent yet.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int Hops { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how many messages can be sent before an exception be occured.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int HopLimit { get; set; }

        /// <summary>
        /// Gets or sets the username being used for sending a message.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password being used for sending a message.
        /// </summary>
        [Garmedor.Logging.LogIgnore]
        [System.Runtime.Serialization.DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Tag { get; set; }

        /// <summary>
        /// Gets or sets the tracked names of every targets.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<string> Tracking { get; set; }

        /// <summary>
        /// Gets or sets the command name of this message.
        /// </summary>
        public string Command
        {
            // This returns the short name of the concrete type without its namespace, so renaming
            // a derived message class changes the command name.
            get { return GetType().Name; }
            set
            {
                // Do nothing.
                // This setter is required to be able to deserialize the command name properly to the command field.
            }
        }

        /// <summary>
        /// Gets or sets the upgrade code. This code must equal matching be the receiver
        /// in order to process this message. Otherwise the sender sould upgrade first
        /// to use this message type correctly.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid UpgradeCode { get; set; }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// Helper classes for SicsMessage instances.
    /// </summary>
    public static class SicsMessageExtensions
    {
        /// <summary>
        /// Gets the body as a string. This method only works if the message contains just string.
        /// </summary>
        /// <param name="msg">The message that contains a body.</param>
        /// <returns>The body to a string.</returns>
        public static string BodyToString(this IMessageWithBody msg)
        {
            // This decodes as UTF-8 to match BodyFromString. It does not check BodyType, so a body
            // set from an object is decoded as text without complaint.
            return Encoding.UTF8.GetString(msg.Body);
        }

        /// <summary>
        /// Gets the body as a specified type.
        /// </summary>
        /// <typeparam name="T">The type to be returned.</typeparam>
        /// <param name="msg">The message.</param>
        /// <returns>An instance of the specified type.</returns>
        public static T BodyToObject<T>(this IMessageWithBody msg)
        {
            Type targetType;
            if (msg.BodyType != null)
            {
                // A type name that cannot be resolved gives null here, and the compatibility check
                // below is then skipped.
                targetType = Type.GetType(msg.BodyType);
                if (targetType != null && !typeof(T).IsAssignableFrom(targetType))
                {
                    // A body may be read as its own type or as any base type or interface of it. A
                    // type that is not assignable is rejected before deserializing.
                    throw new InvalidCastException($"Body type \"{msg.BodyType}\" is not compatible with \"{typeof(T)}\".");
                }
            }
            else
            {
                // Without a recorded body type, the caller's type is trusted as the target.
                targetType = typeof(T);
            }

            return (T)SicsMessageSerializers.DeserializeObjectToType(targetType, msg.Body, false, null, null);
        }

        /// <summary>
        /// Sets the body of a message as a string.
        /// </summary>
        /// <param name="msg">The message.</param>
        /// <param name="s">The string to be the body of the message.</param>
        public static void BodyFromString(this IMessageWithBody msg, string s)
        {
            msg.BodyType = "string";
            msg.Body = Encoding.UTF8.GetBytes(s);
        }

        /// <summary>
        /// Sets the body of a message as a string.
        /// </summary>
        /// <param name="msg">The message.</param>
        /// <param name="s">The string to be the body of the message.</param>
        public static void BodyFromString(this MsgCommand_Publish msg, string s, LogIgnoreBodySpan[] logIgnoreBodySpans)
        {
            // Spans are only assigned when there is at least one. A null or empty array leaves any
            // spans already on the message unchanged.
            if (logIgnoreBodySpans != null && logIgnoreBodySpans.Any())
            {
                msg.LogIgnoreBodySpans = logIgnoreBodySpans;
            }
            msg.BodyType = "string";
            msg.Body = Encoding.UTF8.GetBytes(s);
        }

        /// <summary>
        /// Sets the body of a message as a specified object.
        /// </summary>
        /// <param name="msg">The message.</param>
        /// <param name="o">The object to be the body of the message.</param>
        public static void BodyFromObject(this IMessageWithBody msg, object o)
        {
            // A null object throws at GetType. The stored type name is the one BodyToObject later
            // resolves with Type.GetType.
            msg.BodyType = o.GetType().GetSerializableTypeName();
            msg.Body = SicsMessageSerializers.SerializeObject(o, false, null, null);
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    /// <summary>
    /// Specified base class of a SICSmessage that is addressable to targets.
    /// </summary>
    public abstract class SicsTargetMessage : SicsMessage
    {
        /// <summary>
        /// Gets or sets the name of the receiver target.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Receiver_TargetName { get; set; }

        /// <summary>
        /// Creates a deep copy of this instance.
        /// Warning: If every derived type uses <see cref="SicsTargetMessage.Clone"/> every
        /// new property will be cloned point by implementing a derived type of this class
        /// (if this class is abstract as well) in which you should call base.Clone first.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public SicsTargetMessage Clone()
        {
            // The derived copy is made first, and the base members are then overwritten. Any base
            // member that CloneDerivedType sets is replaced by the values below. Command is not
            // copied because it comes from the runtime type.
            SicsTargetMessage copy = CloneDerivedType();

            // Clones the base members.
            copy.Id = this.Id;
            copy.Session = this.Session;
            copy.Source_Node_Id = this.Source_Node_Id;
            copy.Source_Node_Name = this.Source_Node_Name;
            copy.Encrypted = this.Encrypted;
            copy.Compressed = this.Compressed;
            copy.KV = this.KV;
            copy.IV = this.IV;
            copy.Callback_Routing_Key = this.Callback_Routing_Key;
            copy.Callback_Endpoint = this.Callback_Endpoint;
            copy.Callback_VirtualRouter = this.Callback_VirtualRouter;
            copy.Callback_TargetName = this.Callback_TargetName;
            copy.Callback_TargetType = this.Callback_TargetType;
            copy.Hops = this.Hops;
            copy.HopLimit = this.HopLimit;
            copy.Username = this.Username;
            copy.Password = this.Password;
            copy.Tag = this.Tag;

            copy.Receiver_TargetName = this.Receiver_TargetName;
            copy.UpgradeCode = this.UpgradeCode;
            // The list and the parameters are copied into new instances so that the clone can
            // change them without affecting the source. Strings and Guids are immutable and can be
            // shared.
            copy.Tracking = this.Tracking != null ? new List<string>(this.Tracking) : null;
            copy.Callback_Parameters = this.Callback_Parameters != null ? new Garmedor.Serialization.Parameters<string>(this.Callback_Parameters) : null;

            // Gives back the resulting copy.
            return copy;
        }

        /// <summary>
        /// When implemented by a derived class gets a full copy of the 
        /// implemented instance.
        /// </summary>
        /// <returns>The copied implementation.</returns>
        protected abstract SicsTargetMessage CloneDerivedType();
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Licensing
{
    /// <summary>
    /// Represents a SICS license. Operation work limited offline
    /// </summary>
    public class License
    {
        /// <summary>
        /// The default of 1 stays in place when the serialized data carries no Version.
        /// </summary>
        public int Version { get; set; } = 1;
        /// <summary>
        /// Gets or sets the id of the customer.
        /// </summary>
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the license id.
        /// </summary>
        public string LicenseId { get; set; }

        /// <summary>
        /// Gets or sets the bound agent id.
        /// </summary>
        public Guid NodeId { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates when the last license check has been done.
        /// </summary>
        public DateTime IssuedAt { get; set; }

        /// <summary>
        /// Gets or sets a value that tells the agent how long until the next status check
        /// execution must be done (refresh timer). In seconds. 
        /// ZERO indicator, there is NO REFRESH (so the license is based on offline calculation)
        /// </summary>
        public double OnlinePollingInterval { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how long can the status be checked index.
        /// </summary>
        public double OfflineDuration { get; set; }

        /// <summary>
        /// Gets the date/time that tells when issuing must be taken place.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime OfflineValidTo => IssuedAt + TimeSpan.FromSeconds(OfflineDuration);

        /// <summary>
        /// Gets the current date/time. c agents may want use another instead 
        /// of this indirect implementation.
        /// </summary>
        /// <returns>The current date/time.</returns>
        public static DateTime GetCurrentDateTime()
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Gets a value indicating whether the license is valid by calculation. 
        /// c agents may want use another instead of this indirect implementation.
        /// Not reliable of currently no time purchacsed
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public bool IsValid => OfflineDuration == 0 || GetCurrentDateTime() <= OfflineValidTo;

        /// <summary>
        /// Gets a value indicating whether the license is an offline license.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public bool IsOfflineLicense
        {
            get
            {
                // This is an exact comparison against zero. Any positive interval, however small,
                // makes it an online license.
                return this.OnlinePollingInterval == 0;
            }
        }

        /// <summary>
        /// The default is an empty array, so a license without contracts has no null array unless
        /// one is assigned explicitly.
        /// </summary>
        public LicenseContract[] Contracts { get; set; } = new LicenseContract[] { };
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Licensing
{
    public class LicenseConnectionType
    {
        public string Type { get; set; }
        public int Limit { get; set; }
        public int Count { get; set; }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Licensing
{
    public class LicenseContract
    {
        /// <summary>
        /// The default is an empty array, so iterating the connection types needs no null check
        /// unless null is assigned.
        /// </summary>
        public LicenseConnectionType[] ConnectionTypes { get; set; } = new LicenseConnectionType[] { };

        public string Id { get; set; }
        public string Name { get; set; }

        public DateTime PurchasedAt { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }

        public DateTime ValidToReminder { get; set; }

        public static DateTime GetCurrentDateTime()
        {
            return DateTime.UtcNow;
        }
        /// <summary>
        /// Gets a value indicating whether the license is valid by calculation. 
        /// c agents may want use another instead of this indirect implementation.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public bool IsValid => GetCurrentDateTime() <= ValidTo && GetCurrentDateTime() >= ValidFrom;

        [Newtonsoft.Json.JsonIgnore()]
        public ContractState ContractState
        {
            get
            {
                // The states split the timeline in this order: ValidSoon before ValidFrom, Valid
                // up to and including ValidToReminder, Expiring after the reminder until ValidTo,
                // and Expired after ValidTo. For example, with the reminder 30 days before
                // ValidTo, the last 30 days report Expiring.
                if (this.IsValid)
                {
                    if (GetCurrentDateTime() <= this.ValidToReminder)
                    {
                        return ContractState.Valid;
                    }
                    else
                    {
                        return ContractState.Expiring;
                    }
                }
                else
                {
                    if (GetCurrentDateTime() < ValidFrom)
                    {
                        return ContractState.ValidSoon;
                    }
                    else
                    {
                        return ContractState.Expired;
                    }
                }
            }
        }

        public override string ToString()
        {
            // ToLocalTime treats an Unspecified value as UTC, and returns a Local value unchanged.
            return string.Format("Id: {0}. Valid until: {1}", Id, ValidTo.ToLocalTime());
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Helpers
{
    public static class Encryptor
    {
        public static SymmetricAlgorithm CreateAlgorithm(Guid key1)
        {
            Aes alg = Aes.Create();
            // The key and the IV are both derived from the Guid's default string form, each with
            // its own salt. The same Guid therefore always yields the same key and IV, which is
            // what lets Decrypt reverse Encrypt given only the Guid.
            Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(key1.ToString(), new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            });
            Rfc2898DeriveBytes iv = new Rfc2898DeriveBytes(key1.ToString(), new byte[]
            {
                0x11, 0x11, 0x11, 0x11, 0x11, 0x11, 0x11, 0x11, 0x11, 0x11, 0x11, 0x11, 0x11
            });
            // 32 bytes select a 256-bit AES key, and the 16-byte IV matches the AES block size.
            alg.Key = key.GetBytes(32);
            alg.IV = iv.GetBytes(16);
            return alg;
        }

        public static string Encrypt(string text, System.Guid key1)
        {
            // The algorithm created here is disposed after use. With the overload that takes an
            // algorithm, disposal is left to the caller.
            using (var alg = CreateAlgorithm(key1))
            {
                return Encrypt(text, alg);
            }
        }

        public static string Encrypt(string text, SymmetricAlgorithm encryptor)
        {
            // The text is encoded as UTF-16 little-endian. Decrypt must decode with the same
            // encoding, or the text comes back garbled.
            byte[] encryptedString = Encoding.Unicode.GetBytes(text);

            using (MemoryStream encryptionStream = new MemoryStream())
            {
                using (CryptoStream encrypt = new CryptoStream(encryptionStream, encryptor.CreateEncryptor(),
                    CryptoStreamMode.Write))
                {
                    encrypt.Write(encryptedString, 0, encryptedString.Length);
                    // Closing flushes the final padded block into the memory stream. Without it,
                    // the last block would be missing from the output. Closing also closes the
                    // MemoryStream, but ToArray still works on a closed MemoryStream.
                    encrypt.Close();
                }

                // Base64 keeps the ciphertext safe to carry as a string. Its length grows by about
                // a third, rounded up to a multiple of 4.
                text = Convert.ToBase64String(encryptionStream.ToArray());
            }

            return text;
        }

        public static string Decrypt(string text, System.Guid key1)
        {
            using (var alg = CreateAlgorithm(key1))
            {
                return Decrypt(text, alg);
            }
        }

        public static string Decrypt(string text, SymmetricAlgorithm encryptor)
        {
            // Input that is not valid Base64 throws a FormatException here.
            byte[] encryptedString = Convert.FromBase64String(text);

            using (MemoryStream decryptionStream = new MemoryStream())
                {
                using (CryptoStream decrypt = new CryptoStream(decryptionStream, encryptor.CreateDecryptor(),
                    CryptoStreamMode.Write))
                    {
                        decrypt.Write(encryptedString, 0, encryptedString.Length);
                        // The final block and its padding are processed on close. A wrong key or
                        // corrupted data can therefore throw a CryptographicException at this
                        // point rather than on Write.
                        decrypt.Close();
                    }

                text = Encoding.Unicode.GetString(decryptionStream.ToArray());
                }

            return text;
                
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    /// <summary>
    /// Represents an exception that is thrown by the SICS.
    /// </summary>
    [Serializable()]
    public class SicsException : ApplicationException
    {
        /// <summary>
        /// Constructs an instance of the exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SicsException(string message) : base(message)
        {

        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    /// <summary>
    /// Represents an exception that occurs for not having enough rights.
    /// </summary>
    [Serializable()]
    public class SicsNoRightsException : ApplicationException
    {
        /// <summary>
        /// Constructs an instance of the exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SicsNoRightsException(string message) : base(message)
        {

        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    /// <summary>
    /// Exception that is raised when a session could not be found.
    /// </summary>
    [Serializable()]
    public class SicsSessionNotFoundException : ApplicationException
    {
        /// <summary>
        /// Constructs an instance of the exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SicsSessionNotFoundException(string message) :
            base(message)
        {
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    /// <summary>
    /// Represents an exception that is raised inside a target.
    /// </summary>
    [Serializable()]
    public class SicsTargetException : ApplicationException
    {
        /// <summary>
        /// Constructs an instance of the exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SicsTargetException(string message) :
            base(message)
        {
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    /// <summary>
    /// Exception that is raised when a target validation fails.
    /// </summary>
    [Serializable()]
    public class SicsTargetValidationException : ApplicationException
    {
        /// <summary>
        /// Constructs an instance of the exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SicsTargetValidationException(string message) :
            base(message)
        {
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    /// <summary>
    /// Represents an exception that is raised in virtual router when direct routing fails.
    /// </summary>
    [Serializable()]
    public class SicsVirtualRouterDirectRoutingException : ApplicationException
    {
        /// <summary>
        /// Constructs an instance of the exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SicsVirtualRouterDirectRoutingException(string message) :
            base(message)
        {
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Exceptions
{
    /// <summary>
    /// Represents an exception that is raised in virtual router when a target has not been found.
    /// </summary>
    [Serializable()]
    public class SicsVirtualRouterTargetNotFoundException : ApplicationException
    {
        /// <summary>
        /// Constructs an instance of the exception with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SicsVirtualRouterTargetNotFoundException(string message) :
            base(message)
        {
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Dispatcher
{
    /// <summary>
    /// Handles a callback dispatcher for messages.
    /// </summary>
    public class MessageDispatcher
    {
        private readonly Dictionary<Guid, Func<Interfaces.ISicsMessage, bool>> commands = new Dictionary<Guid, Func<Interfaces.ISicsMessage, bool>>();
        private readonly object commandsLock = new object();

        /// <summary>
        /// Registers the command based on a specific message id.
        /// </summary>
        /// <param name="id">The message identifier.</param>
        /// <param name="command">The callback command.</param>
        public void RegisterCommand(Guid id, Func<Interfaces.ISicsMessage, bool> command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            lock (commandsLock)
            {
                // Registering a second handler for the same id throws rather than replacing the
                // first one. RemoveCommand must be called first.
                if (commands.ContainsKey(id))
                {
                    throw new InvalidOperationException($"Command for id \"{id}\" already registered.");
                }

                commands[id] = command;
            }
        }

        /// <summary>
        /// Registers the command based on a specific message id.
        /// </summary>
        /// <param name="id">The message identifier.</param>
        /// <param name="command">The callback command.</param>
        /// <param name="autoRemove">A value indicating whether the command should be removed after first usage.</param>
        public void RegisterCommand(Guid id, Action<Interfaces.ISicsMessage> command, bool autoRemove = true)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            // The wrapper's result is the removal flag. With autoRemove true (the default), the
            // entry is dropped after the first dispatch. With false, it stays until RemoveCommand
            // is called.
            Func<Interfaces.ISicsMessage, bool> cmd = (msg => { command(msg); return autoRemove; });
            RegisterCommand(id, cmd);
        }

        /// <summary>
        /// Removes a command callback.
        /// </summary>
        /// <param name="id">The identifier of the command.</param>
        public void RemoveCommand(Guid id)
        {
            lock (commandsLock)
            {
                // Removing an id that is not registered does nothing.
                commands.Remove(id);
            }
        }

        /// <summary>
        /// Tries to dispatch the specified message.
        /// </summary>
        /// <param name="msg">The message.</param>
        /// <returns>True if an appropriated handler has been found an executed. Otherwise false.</returns>
        public bool TryDispatch(Interfaces.ISicsMessage msg)
        {
            if (msg == null)
            {
                throw new ArgumentNullException("msg");
            }
            lock (commandsLock)
            {
                if (commands.TryGetValue(msg.Id, out var cmd))
                {
                    // The callback runs while the lock is held, so registering, removing or
                    // dispatching from other threads waits until it returns. A call back into this
                    // dispatcher from the same thread does not block, because the lock is
                    // reentrant. If the callback throws, the exception propagates and the entry
                    // stays registered.
                    if (cmd(msg))
                    {
                        commands.Remove(msg.Id);
                        return true;
                    }
                }
                // False is returned both when no handler is registered and when a handler ran but
                // returned false to stay registered. A false result therefore does not mean the
                // message went unhandled.
                return false;
            }
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.DirectoryDefinitions
{
    /// <summary>
    /// Represents the structure of the AESB work directories.
    /// </summary>
    public static class AesbDirectories
    {
        public const string DirectoryName = "AESB";
        /// <summary>
        /// Both roots use the same "AESB" subfolder name. The paths are built once, when this class
        /// is first used.
        /// </summary>
        public static ProgramDataDirectoryDefintion.AesbDirectoryDefintion ProgramDataDirectory { get; } = new ProgramDataDirectoryDefintion.AesbDirectoryDefintion(Garmedor.Utility.DirectoryDefintions.GarmedorDirectories.ProgramDataDirectory.GarmedorDirectory.CreateDirectoryPath(DirectoryName));

        public static AppDataDirectoryDefinition.AesbDirectoryDefintion AppDataDirectory { get; } = new AppDataDirectoryDefinition.AesbDirectoryDefintion(Garmedor.Utility.DirectoryDefintions.GarmedorDirectories.AppDataDirectory.GarmedorDirectory.CreateDirectoryPath(DirectoryName));

        public static class ProgramDataDirectoryDefintion
        {
            public class AesbDirectoryDefintion : Garmedor.Utility.DirectoryDefintions.DirectoryDefinition
            {
                public AesbDirectoryDefintion(string directoryPath) : base(directoryPath, false) { }
            }
        }

        public static class AppDataDirectoryDefinition
        {
            public class AesbDirectoryDefintion : Garmedor.Utility.DirectoryDefintions.DirectoryDefinition
            {
                public AesbDirectoryDefintion(string directoryPath) : base(directoryPath, false) { }
            }
        }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Configuration
{
    /// <summary>
    /// Represents the result of a 'get available routers' function.
    /// </summary>
    public class AvailableRouterResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable { get; set; }

        /// <summary>
        /// Gets or sets the router.
        /// </summary>
        public string Router { get; set; }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Configuration
{
    /// <summary>
    /// Represents the result of a create targets function.
    /// </summary>
    public class CreateTargetsResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is created.
        /// </summary>
        public bool IsCreated { get; set; }

        /// <summary>
        /// Gets or sets the name of the target.
        /// </summary>
        public string TargetName { get; set; }

        /// <summary>
        /// Gets or sets the routing key.
        /// </summary>
        public string[] Routing_Key { get; set; }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Configuration
{
    /// <summary>
    /// Represents a structure of certain values being used for routing.
    /// </summary>
    public class RoutingInfo
    {
        /// <summary>
        /// Gets or sets the name of the virtual router.
        /// </summary>
        public string VirtualRouter { get; set; }

        /// <summary>
        /// Gets or sets the routing key.
        /// </summary>
        public string RoutingKey { get; set; }
    }
}
namespace Garmedor.Sis.Sics.Interfaces.Configuration
{
    /// <summary>
    /// Represents a structure of a target.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    public class TargetInfo
    {
        /// <summary>
        /// Gets or sets the targets name.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TargetName { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Garmedor.Serialization.Parameters<string> Parameters { get; set; }

        /// <summary>
        /// Gets or sets the type of the target.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TargetType { get; set; }

        /// <summary>
        /// Gets or sets the target version.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Version TargetVersion { get; set; }

        /// <summary>
        /// Gets or sets the routing key for this target.
        /// </summary>
        /// <value>
        /// The routing key.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        public string[] Routing_Key { get; set; }

        /// <summary>
        /// Gets or sets the name of the virtual router of this target.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string VirtualRouter { get; set; }
    }
}
