using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Host;

namespace Garmedor.Tests
{
    internal static class HostCommands
    {
        /// <summary>
        /// Runs a command on the first element whose line holds the text: on the page given, or on the page shown
        /// once it holds the line; again while the host refuses it (the element still disabled or gone).
        /// </summary>
        public static string On(this HostSession session, string page, string command, string line, string value = null)
        {
            for (var tries = 0; ; tries++)
            {
                if (!page.Contains(line))
                    page = session.WaitFor(line);
                var number = Regex.Match(page.Split('\n').First(l => l.Contains(line)), @"^\[(\d+)\]").Groups[1].Value;
                var shown = session.Run($"{command} {number}{(value == null ? "" : " " + value)}");
                if (!shown.StartsWith("! ") || tries == 50)
                    return shown;
                Thread.Sleep(200);
                page = session.Render();
            }
        }
    }
}
