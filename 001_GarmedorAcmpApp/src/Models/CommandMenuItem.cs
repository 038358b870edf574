using System.Windows.Input;

namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// Menu entry that runs its own command instead of navigating to a path.
    /// </summary>
    public class CommandMenuItem : ActionDirectoryItem
    {
        public ICommand Command { get; set; }
    }
}
