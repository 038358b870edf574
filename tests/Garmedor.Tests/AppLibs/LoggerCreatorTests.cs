using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Garmedor.Acmp.App.Libs.Helper;
using Xunit;

namespace Garmedor.Tests.AppLibs
{
    public class LoggerCreatorTests
    {
        [Fact]
        public void File_logger_appends_entries_to_the_named_file()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sil");
            File.WriteAllText(file, "earlier" + Environment.NewLine);
            try
            {
                using (var logger = LoggerCreator.GetSmartInspecFileLogger(file))
                {
                    logger.LogInformation("signed in");
                    logger.LogObject(new { Name = "PC-01" }, "asset");
                }

                var text = File.ReadAllText(file);
                Assert.StartsWith("earlier", text);
                Assert.Contains("ACMP App", text);
                Assert.Contains("signed in", text);
                Assert.Contains("Name : \"PC-01\"", text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Tcp_logger_sends_entries_to_the_named_host()
        {
            // The app's connection string names no port, so the logger uses the default 4228.
            var listener = new TcpListener(IPAddress.Loopback, 4228);
            listener.Start();
            try
            {
                using (var logger = LoggerCreator.GetSmartInspectTCPLogger("127.0.0.1"))
                {
                    logger.LogWarning("connection lost");
                    using (var client = listener.AcceptTcpClient())
                    {
                        var line = new StreamReader(client.GetStream()).ReadLine();
                        Assert.Contains("Warning", line);
                        Assert.Contains("connection lost", line);
                    }
                }
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
