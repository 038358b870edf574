using System;
using System.Collections.Generic;
using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Configuration;
using Garmedor.Sis.Sics.Interfaces.Interfaces;

namespace Garmedor.Sis.Sics.Interfaces.Messages
{
    // The router's administration commands that SicsClientBase sends; each is acknowledged with a
    // MsgCommand_Ack whose Result and ResultMessages carry the answer.

    public class MsgCommand_AddRoutingKeyToTarget : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string TargetName { get; set; }
        public string Routing_Key { get; set; }
    }

    public class MsgCommand_RemoveRoutingKeyFromTarget : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string TargetName { get; set; }
        public string Routing_Key { get; set; }
    }

    public class MsgCommand_Consume : SicsMessage, IMessageWithBody
    {
        public string VirtualRouter { get; set; }
        public string TargetName { get; set; }
        public bool WaitForFillMessageCount { get; set; }
        public int ResultMessageCount { get; set; }
        public int WaitTimeOut { get; set; }
        public bool Wait { get; set; }
        public byte[] Body { get; set; }
        public string BodyType { get; set; }
    }

    public class MsgCommand_CreateTarget : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string TargetName { get; set; }
        public string TargetType { get; set; }
        public Version TargetVersion { get; set; }
        public Parameters<string> Parameters { get; set; }
        public string[] Routing_Key { get; set; }
    }

    public class MsgCommand_CreateTargets : SicsMessage
    {
        public List<TargetInfo> TargetInfo { get; set; }
    }

    public class MsgCommand_DeleteTarget : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string TargetName { get; set; }
    }

    public class MsgCommand_GetUserRights : SicsMessage
    {
    }

    public class MsgCommand_IsAuthorized : SicsMessage
    {
        public string Right { get; set; }
    }

    public class MsgCommand_ChangePassword : SicsMessage
    {
        public string NewPassword { get; set; }
        public string OldPassword { get; set; }
    }

    public class MsgCommand_SessionTracking : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public bool TrackingEnabled { get; set; }
        public Guid TrackingSession { get; set; }
    }

    public class MsgCommand_CreatePersistentSession : SicsMessage
    {
        public Guid PersistentSessionId { get; set; }
        public Guid PersistentSessionKv { get; set; }
        public Guid PersistentSessionIv { get; set; }
    }

    public class MsgCommand_GetSessionTrackingLog : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public Guid TrackingSession { get; set; }
    }

    public class MsgCommand_ShowRoutingTable : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public ExchangeTypes ExchangeType { get; set; }
    }

    public class MsgCommand_Touch : SicsMessage
    {
    }

    public class MsgCommand_IsRouteAvailable : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string RoutingKey { get; set; }
    }

    public class MsgCommand_IsRoutesAvailable : SicsMessage
    {
        public List<RoutingInfo> RoutingInfo { get; set; }
    }

    public class MsgCommand_Reset : SicsMessage
    {
        public string VirtualRouter { get; set; }
    }

    public class MsgCommand_SetAutoConfig : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string Script { get; set; }
    }

    public class MsgCommand_ApplyConfigScript : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string Script { get; set; }
    }

    public class MsgCommand_MessageCount : SicsMessage
    {
        public string VirtualRouter { get; set; }
        public string TargetName { get; set; }
    }

    public class MsgCommand_ListTargetTypes : SicsMessage
    {
        public string VirtualRouter { get; set; }
    }

    public class MsgCommand_ListTargets : SicsMessage
    {
        public string VirtualRouter { get; set; }
    }

    public class MsgCommand_ListVirtualRouter : SicsMessage
    {
    }

    public class MsgCommand_CreateVirtualRouter : SicsMessage
    {
        public string VirtualRouter { get; set; }
    }

    public class MsgCommand_DeleteVirtualRouter : SicsMessage
    {
        public string VirtualRouter { get; set; }
    }

    /// <summary>
    /// Ends the session that sends it and the given login token (ISicsClient.LogOut).
    /// </summary>
    public class MsgCommand_LogOut : SicsMessage
    {
        [Garmedor.Logging.LogIgnore]
        public string Token { get; set; }
    }
}
