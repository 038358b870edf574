using Garmedor.Logging;
using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Configuration;
using Garmedor.Sis.Sics.Interfaces.Dispatcher;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;
using Garmedor.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;


namespace Garmedor.Sis.Sics.Interfaces.Clients
{
    /// <summary>
    /// Base implementation of most ISicsClient member
    /// </summary>
    public abstract partial class SicsClientBase : ISicsClientPublish
    {
        /// <summary>
        /// Name of the calling process
        /// </summary>
        public abstract string NodeName { get; }

        protected abstract void PrepareMessage(ISicsMessage message);
        protected abstract ISicsMessage SendMessage(ISicsMessage message);

        /// <summary>
        /// The new Id is set before PrepareMessage runs, so the preparation step already sees the
        /// message's identity. Callers may overwrite the Id afterwards.
        /// </summary>
        protected TMsg CreateSicsMessage<TMsg>() where TMsg : ISicsMessage, new()
        {
            var msg = new TMsg() { Id = System.Guid.NewGuid() };
            this.PrepareMessage(msg);

            return msg;
        }

        /// <summary>
        /// A null input gives an empty sequence, never null. The Select is lazy, so NodeName is
        /// read when the sequence is enumerated, not when this method is called.
        /// </summary>
        public IEnumerable<string> GetFullyQualifiedRoutingKeys(IEnumerable<string> routingKeys)
        {
            if (null != routingKeys)
            {
                return routingKeys.Select(k => GetFullyQualifiedRoutingKey(k));
            }

            return new string[] { };
        }

        /// <summary>
        /// Prefixes the key with this node's name. For example, NodeName "n1" and key "orders" give
        /// "n1.orders".
        /// </summary>
        public string GetFullyQualifiedRoutingKey(string routingKey)
        {
            return NodeName + "." + routingKey;
        }

        /// <summary>
        /// Create a target by a given type fullname
        /// </summary>
        /// <param name="routing_key">The routing_key of the target</param>
        /// <param name="targetType">The type fullname of the target</param>
        /// <param name="parameters">The parameters of the target</param>
        /// <returns>MsgCommand_CreateTarget</returns>
        public ISicsMessage CreateTarget(string virtualRouter, string targetName, string targetType, Version targetVersion, Parameters<string> parameters, params string[] routing_key)
        {
            var msg = CreateSicsMessage<MsgCommand_CreateTarget>();
            msg.Routing_Key = routing_key;
            msg.Parameters = parameters;
            // This overwrites the Id that CreateSicsMessage set, giving a second fresh Guid. Any
            // state that PrepareMessage keyed on the first Id no longer matches.
            msg.Id = System.Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.TargetName = targetName;
            msg.TargetType = targetType;
            msg.TargetVersion = targetVersion;

            return SendMessage(msg);
        }

        /// <summary>
        /// Create multiple target by a given type fullname
        /// </summary>
        /// <param name="targetInfos">The targets to create</param>
        public string[] CreateTargets(List<TargetInfo> targetInfos)
        {
            var msg = CreateSicsMessage<MsgCommand_CreateTargets>();
            msg.TargetInfo = targetInfos;

            // This throws NullReferenceException if the reply is not a MsgCommand_Ack. The same
            // holds for the other methods here that cast to MsgCommand_Ack and read from it.
            return (SendMessage(msg) as MsgCommand_Ack).Result;
        }

        /// <summary>
        /// Create a target by a given type fullname
        /// </summary>
        /// <param name="routing_key">The routing_key of the target</param>
        /// <param name="targetType">The type fullname of the target</param>
        /// <param name="parameters">The parameters of the target</param>
        /// <returns>MsgCommand_CreateTarget</returns>
        public ISicsMessage CreateTarget(string virtualRouter, string targetName, string targetType, Parameters<string> parameters, params string[] routing_key)
        {
            // Passes a null version, so this overload creates the target without a TargetVersion.
            return CreateTarget(virtualRouter, targetName, targetType, null, parameters, routing_key);
        }

        /// <summary>
        /// Delete a target
        /// </summary>
        /// <param name="virtualRouter">The virtual router</param>
        /// <param name="targetName">The target</param>
        public ISicsMessage DeleteTarget(string virtualRouter, string targetName)
        {
            var msg = CreateSicsMessage<MsgCommand_DeleteTarget>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.TargetName = targetName;

            return SendMessage(msg);
        }

        /// <summary>
        /// Always returns a new empty dictionary. No request is sent.
        /// </summary>
        public Dictionary<string, string> GetLicenseInfo()
        {
            var result = new Dictionary<string, string>();
            return result;
        }

        /// <summary>
        /// Get users rights
        /// </summary>
        public string[] GetUserRights()
        {
            var msg = CreateSicsMessage<MsgCommand_GetUserRights>();
            var returnMsg = SendMessage(msg) as MsgCommand_Ack;

            return returnMsg.Result;
        }

        /// <summary>
        /// Check if the current user is authorized
        /// </summary>
        /// <param name="right">The right to check</param>
        /// <returns></returns>
        public bool IsUserAuthorized(string right)
        {
            var msg = CreateSicsMessage<MsgCommand_IsAuthorized>();
            msg.Right = right;

            var returnMsg = SendMessage(msg) as MsgCommand_Ack;

            // Any error code other than Success counts as not authorized, including transport and
            // timeout codes.
            return returnMsg.ErrorCode == ErrorCode.Success;
        }

        /// <summary>
        /// The username parameter is not copied onto the message. Only the old and new passwords
        /// are set here.
        /// </summary>
        public ErrorCode ChangeUserPassword(string username, string newPassword, string oldPassword)
        {
            var msg = CreateSicsMessage<MsgCommand_ChangePassword>();
            msg.NewPassword = newPassword;
            msg.OldPassword = oldPassword;

            var returnMsg = SendMessage(msg) as MsgCommand_Ack;

            // The server's code is passed through as is, for example PasswordWrong or
            // UserNotFound.
            return returnMsg.ErrorCode;
        }

        /// <summary>
        /// Activate or deactivate tracking on a virtual router
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="tracking"></param>
        /// <returns></returns>
        public ISicsMessage SessionTracking(string virtualRouter, System.Guid session, bool tracking)
        {
            var msg = CreateSicsMessage<MsgCommand_SessionTracking>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.TrackingEnabled = tracking;
            msg.TrackingSession = session;



            return SendMessage(msg);
        }

        /// <summary>
        /// The three Guids are sent as given. This method does not validate them.
        /// </summary>
        public ISicsMessage CreatePersistentSession(System.Guid persistentSessionId, System.Guid persistentSessionKv, System.Guid persistentSessionIv)
        {
            var msg = CreateSicsMessage<MsgCommand_CreatePersistentSession>();
            msg.Id = Guid.NewGuid();
            msg.PersistentSessionId = persistentSessionId;
            msg.PersistentSessionKv = persistentSessionKv;
            msg.PersistentSessionIv = persistentSessionIv;

            return SendMessage(msg);
        }

        /// <summary>
        /// Load the tracking log of a session
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public ISicsMessage GetSessionTrackingLog(string virtualRouter, System.Guid session)
        {
            var msg = CreateSicsMessage<MsgCommand_GetSessionTrackingLog>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.TrackingSession = session;

            return SendMessage(msg);
        }

        /// <summary>
        /// Show the routing table
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="exchangeType"></param>
        /// <returns></returns>
        public ISicsMessage ShowRoutingTable(string virtualRouter, ExchangeTypes exchangeType)
        {
            var msg = CreateSicsMessage<MsgCommand_ShowRoutingTable>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.ExchangeType = exchangeType;

            return SendMessage(msg);
        }

        public ISicsMessage Touch()
        {
            var msg = CreateSicsMessage<MsgCommand_Touch>();
            msg.Id = Guid.NewGuid();

            return SendMessage(msg);
        }

        /// <summary>
        /// Check if the given routing key is available
        /// </summary>
        /// <param name="virtualRouter"></param>
        /// <param name="routingKey"></param>
        /// <returns></returns>
        public bool IsRouteAvailable(string virtualRouter, string routingKey)
        {
            var msg = CreateSicsMessage<MsgCommand_IsRouteAvailable>();
            msg.VirtualRouter = virtualRouter;
            msg.RoutingKey = routingKey;

            var returnMsg = SendMessage(msg) as MsgCommand_Ack;

            // Any error code other than Success counts as the route being unavailable.
            return returnMsg.ErrorCode == ErrorCode.Success;
        }

        /// <summary>
        /// Check if the given routing key is available
        /// </summary>
        /// <param name="routers"></param>
        /// <returns></returns>
        public string[] IsRouteAvailables(List<RoutingInfo> routers)
        {
            var msg = CreateSicsMessage<MsgCommand_IsRoutesAvailable>();
            msg.RoutingInfo = routers;

            var returnMsg = SendMessage(msg) as MsgCommand_Ack;
            // Each returned string is the server's answer for one entry in the routers list.
            return returnMsg.Result;
        }

        /// <summary>
        /// Reset a virtual router to its initial state
        /// </summary>
        /// <param name="virtualRouter">virtual router to reset</param>
        /// <returns>return MsgCommand_Ack</returns>
        public ISicsMessage Reset(string virtualRouter)
        {
            var msg = CreateSicsMessage<MsgCommand_Reset>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;

            return SendMessage(msg);
        }

        /// <summary>
        /// Sets the auto config Script for a virtual router.
        /// This Script is executed on router start or restart.
        /// </summary>
        /// <param name="virtualRouter">The virtual router.</param>
        /// <param name="script">The script.</param>
        /// <returns>return MsgCommand_Ack</returns>
        public ISicsMessage SetAutoConfig(string virtualRouter, string script)
        {
            var msg = CreateSicsMessage<MsgCommand_SetAutoConfig>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.Script = script;

            return SendMessage(msg);
        }

        /// <summary>
        /// Applies the config script.
        /// </summary>
        /// <param name="virtualRouter">The virtual router.</param>
        /// <param name="script">The script.</param>
        /// <returns>return MsgCommand_Ack</returns>
        public ISicsMessage ApplyConfigScript(string virtualRouter, string script)
        {
            var msg = CreateSicsMessage<MsgCommand_ApplyConfigScript>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.Script = script;

            return SendMessage(msg);
        }

        /// <summary>
        /// Get message count of a target
        /// </summary>
        /// <param name="virtualRouter">The virtual router</param>
        /// <param name="targetName">The target</param>
        /// <returns>return MsgCommand_Ack</returns>
        public ISicsMessage MessageCount(string virtualRouter, string targetName)
        {
            var msg = CreateSicsMessage<MsgCommand_MessageCount>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;
            msg.TargetName = targetName;

            return SendMessage(msg);
        }

        /// <summary>
        /// List all target types
        /// </summary>
        /// <param name="virtualRouter">The Virtual Router</param>
        /// <returns>return MsgCommand_Ack</returns>
        public ISicsMessage ListTargetTypes(string virtualRouter)
        {
            var msg = CreateSicsMessage<MsgCommand_ListTargetTypes>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;

            return SendMessage(msg);
        }

        /// <summary>
        /// List all targets
        /// </summary>
        /// <param name="virtualRouter">The Virtual Router</param>
        public ISicsMessage ListTargets(string virtualRouter)
        {
            var msg = CreateSicsMessage<MsgCommand_ListTargets>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;

            return SendMessage(msg);
        }

        /// <summary>
        /// List all virtual routers
        /// </summary>
        public ISicsMessage ListVirtualRouter()
        {
            var msg = CreateSicsMessage<MsgCommand_ListVirtualRouter>();
            msg.Id = Guid.NewGuid();

            return SendMessage(msg);
        }

        /// <summary>
        /// Create a virtual router
        /// </summary>
        /// <param name="virtualRouter">The Virtual Router</param>
        public ISicsMessage CreateVirtualRouter(string virtualRouter)
        {
            var msg = CreateSicsMessage<MsgCommand_CreateVirtualRouter>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;

            return SendMessage(msg);
        }

        /// <summary>
        /// Delete a virtual router
        /// </summary>
        /// <param name="virtualRouter">The Virtual Router</param>
        public ISicsMessage DeleteVirtualRouter(string virtualRouter)
        {
            var msg = CreateSicsMessage<MsgCommand_DeleteVirtualRouter>();
            msg.Id = Guid.NewGuid();
            msg.VirtualRouter = virtualRouter;

            return SendMessage(msg);
        }
    }
}
