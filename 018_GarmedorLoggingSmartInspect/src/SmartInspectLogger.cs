using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Garmedor.Logging.SmartInspect
{
    /// <summary>
    /// Writes each entry as one text line (time, title, session, level, type, message, dumped data) to the
    /// target of its connection string, "protocol(option = value, ...)":
    /// "file(filename = PATH, append = true, maxsize = KB)" appends to PATH and moves a file grown past maxsize
    /// kilobytes to PATH.old; "tcp(host = HOST, port = 4228, reconnect = true, reconnect.interval = 3s)" sends
    /// to HOST and, after a failed connection, tries again no sooner than the interval. "async.enabled = true"
    /// writes from a background thread.
    /// </summary>
    public class SmartInspectLogger : LoggerBase
    {
        private readonly string session;
        private readonly string title;
        private readonly string protocol;
        private readonly Dictionary<string, string> options;
        private readonly BlockingCollection<string> queue;
        private readonly Thread writer;
        private readonly object sync = new object();
        private TcpClient client;
        private DateTime nextConnect = DateTime.MinValue;

        public SmartInspectLogger(string session, string title, string connectionString, int byteArrayMaxLength)
            : base(false, byteArrayMaxLength)
        {
            this.session = session;
            this.title = title;
            var match = Regex.Match(connectionString ?? "", @"^\s*(file|tcp)\s*\((.*)\)\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new ArgumentException($"Unknown connection string '{connectionString}'", nameof(connectionString));
            protocol = match.Groups[1].Value.ToLowerInvariant();
            options = match.Groups[2].Value.Split(',').Select(o => o.Split(new[] { '=' }, 2))
                .ToDictionary(o => o[0].Trim().ToLowerInvariant(), o => o.Length > 1 ? o[1].Trim().Trim('"') : "");

            if (protocol == "file" && !Flag("append"))
                File.WriteAllText(Option("filename", "log.sil"), "");
            if (Flag("async.enabled"))
            {
                queue = new BlockingCollection<string>();
                writer = new Thread(() => { foreach (var line in queue.GetConsumingEnumerable()) Write(line); }) { IsBackground = true };
                writer.Start();
            }
        }

        private string Option(string name, string fallback) => options.TryGetValue(name, out var value) ? value : fallback;

        private bool Flag(string name) => string.Equals(Option(name, "false"), "true", StringComparison.OrdinalIgnoreCase);

        protected override void WriteEntry(string message, LogEntryLevel level, LogEntryType type, object data, int maxDepth, int byteArrayMaxLength)
        {
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}\t{title}\t{session}\t{level}\t{type}\t{message}";
            if (data != null)
                line += Environment.NewLine + ObjectDumper.Dump(data, null, maxDepth, false, byteArrayMaxLength).TrimEnd();
            if (queue != null && !queue.IsAddingCompleted)
                queue.Add(line);
            else
                Write(line);
        }

        private void Write(string line)
        {
            lock (sync)
            {
                if (protocol == "file")
                {
                    var file = Option("filename", "log.sil");
                    var info = new FileInfo(file);
                    if (long.TryParse(Option("maxsize", "0"), out var maxKb) && maxKb > 0 && info.Exists && info.Length >= maxKb * 1024)
                        File.Move(file, file + ".old", true);
                    File.AppendAllText(file, line + Environment.NewLine);
                    return;
                }

                if (client == null)
                {
                    if (DateTime.Now < nextConnect)
                        return;
                    try
                    {
                        client = new TcpClient(Option("host", "localhost"), int.Parse(Option("port", "4228")));
                    }
                    catch (SocketException)
                    {
                        double.TryParse(Option("reconnect.interval", "0").TrimEnd('s'), out var seconds);
                        nextConnect = Flag("reconnect") ? DateTime.Now.AddSeconds(seconds) : DateTime.MaxValue;
                        return;
                    }
                }
                try
                {
                    var bytes = Encoding.UTF8.GetBytes(line + "\n");
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
                catch (IOException)
                {
                    // The connection is dropped; the next entry connects again.
                    client.Dispose();
                    client = null;
                }
            }
        }

        public override void Flush()
        {
            while (queue != null && queue.Count > 0 && writer.IsAlive)
                Thread.Sleep(10);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            queue?.CompleteAdding();
            writer?.Join(TimeSpan.FromSeconds(5));
            lock (sync)
            {
                client?.Dispose();
                client = null;
            }
        }
    }
}
