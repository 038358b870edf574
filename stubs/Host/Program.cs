// Stands in for the phone: starts the app (HostSession) and reads the user's commands from the console; a page
// that changes on its own (an answer from the server) is printed as well.
using System;
using System.Threading;

namespace Host
{
    public static class Program
    {
        /// <summary>Arguments: [--data FOLDER] [acmp://link].</summary>
        public static void Main(string[] args)
        {
            var dataFolder = HostSession.DefaultDataFolder;
            string url = null;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length)
                    dataFolder = args[++i];
                else
                    url = args[i];
            }

            var session = new HostSession();
            var shown = "";
            var gate = new object();
            void Show(string page, bool always = false)
            {
                lock (gate)
                {
                    if (always || page != shown)
                        Console.Write("\n" + page + "> ");
                    shown = page;
                }
            }

            Console.WriteLine("Data folder: " + dataFolder);
            session.Start(dataFolder, url);
            Show(session.Render());
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(500);
                    Show(session.Render());
                }
            }) { IsBackground = true }.Start();

            string line;
            while (!session.Closed && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                    Show(session.Run(line), true);
            }
        }
    }
}
