/*
 * Pairs a command name with a list of version numbers. ToString and the debugger show the name.
 * Clone is shallow, so the clone shares the same Versions list.
 */
namespace Garmedor.Acmp.Data
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    [DebuggerDisplay("{CommandName,nq}")]
    public class CommandVersion : ICloneable
    {
        public string CommandName { get; set; }
        public List<int> Versions { get; set; }
        public object Clone() => MemberwiseClone();
        public override string ToString() => CommandName;
    }
}
