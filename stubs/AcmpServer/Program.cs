// Stands in for the router and the management server: starts the server on 127.0.0.1 and runs until Ctrl+C.
using System;

namespace AcmpServer
{
    public static class Program
    {
        public const int DefaultPort = 3950;

        /// <summary>
        /// Port: first argument, else ACMP_SERVER_PORT, else 3950. Data file: second argument, else
        /// ACMP_SERVER_DATA, else users.json beside the program.
        /// </summary>
        public static void Main(string[] args)
        {
            var portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ACMP_SERVER_PORT");
            var port = string.IsNullOrEmpty(portText) ? DefaultPort : int.Parse(portText);
            var dataFile = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("ACMP_SERVER_DATA");
            var server = new Server();
            server.Start(port, dataFile);
            Console.WriteLine($"Listening on wss://127.0.0.1:{server.Port} (Ctrl+C stops)");
            server.WaitForShutdown();
            server.Stop();
        }
    }
}
