using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Host;

namespace Garmedor.Tests
{
    internal static class HostCommands
    {
        /// <summary>
        /// Runs a command on the first element whose line holds the text, as a user does once the page has loaded:
        /// on the page given, or on the page shown once it holds the line and, for up to 20 s, shows no busy
        /// indicator; again while the host refuses it (the element still disabled or gone).
        /// </summary>
        public static string On(this HostSession session, string page, string command, string line, string value = null)
        {
            for (var tries = 0; ; tries++)
            {
                for (var waited = 0; page.Contains("(busy)") && waited < 100; waited++)
                {
                    Thread.Sleep(200);
                    page = session.Render();
                }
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
