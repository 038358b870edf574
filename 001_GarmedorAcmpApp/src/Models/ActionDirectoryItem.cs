using System;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// Main menu entry. It is shown only when its server command, its right and its action
    /// directory (plugin) are available; unset values are not checked.
    /// </summary>
    public class ActionDirectoryItem : MenuItem
    {
        public string Section { get; set; }

        public Guid? ActionId { get; set; }

        public Guid? PermissionId { get; set; }

        public (CommandVersion Command, int Version) AcmpCommand { get; set; }
    }
}
